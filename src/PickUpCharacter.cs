/*
 * Shows the result of a draw: on enable it sets the sprite for the drawn index BuyC and activates
 * Result[0] for a new character or Result[1] for one already owned.
 */
using UnityEngine;

public class PickUpCharacter : MonoBehaviour
{
	private string temp = "GetCoin :";
	private string _CharacterTemp;
	
	public int Rnd;
	public UISprite m_spr;
	public Sprite[] m_sprite;
	public GameObject[] Result;
	
	private void OnEnable ()
	{
		m_spr = GetComponent<UISprite> ();
		// BuyC comes from a draw over 0 to 15, so m_sprite needs at least 16 entries.
		m_spr.spriteName = m_sprite [PlayerManager.Instance.BuyC].name;
		
		if (PlayerManager.Instance.NewC) {
			Result [0].active = true;
		} else {
			Result [1].active = true;
		}
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	private void OnDisable ()
	{
	}
}
