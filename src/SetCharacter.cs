/*
 * Shop selector that, when a Character-tagged collider enters, reads an index from its name,
 * labels it No. plus the index plus one, stores it as the shop selection, and shows buttons[0]
 * only if that character is owned.
 */
using UnityEngine;

public class SetCharacter : MonoBehaviour
{
	private string character = "0";
	private int num;
	public GameObject[] buttons;
	public UILabel m_Label;
	
	private void Start ()
	{
	}
	
	private void FixedUpdate ()
	{
	}
	
	private void OnTriggerEnter2D (Collider2D collision)
	{
		if (collision.tag == "Character") {
			// The index is whatever follows the first 13 characters of the name, so an index of 4
			// shows the label "No.5".
			character = collision.name.Substring (13);
			num = int.Parse (character);
			m_Label.text = "No." + (num + 1).ToString ();
			
			if (PlayerManager.Instance.ShopSettingCharacter != character) {
				PlayerManager.Instance.ShopSettingCharacter = character;
			}
			
			if (PlayerManager.Instance.UseCharacter.Contains (num)) {
				buttons [0].active = true;
			} else {
				buttons [0].active = false;
			}
		}
	}
	
	public string SetName ()
	{
		return character;
	}
	
	/// <summary>
	/// Adds the current selection to the owned list only when it is absent, so the list holds no
	/// duplicates.
	/// </summary>
	public void BuyCharacter ()
	{
		if (!PlayerManager.Instance.UseCharacter.Contains (int.Parse (character))) {
			PlayerManager.Instance.UseCharacter.Add (int.Parse (character));
		}
	}
	
	/// <summary>
	/// Copies the shop selection into the picked character and saves it as "LastCharacter".
	/// </summary>
	public void PickCharacter ()
	{
		PlayerManager.Instance.PickCharacter = PlayerManager.Instance.ShopSettingCharacter;
		PlayerPrefs.SetString ("LastCharacter", PlayerManager.Instance.PickCharacter);
	}
}
