/*
 * Pick button that shows the second sprite while the shop's selected character is already the
 * picked one, and the first sprite otherwise.
 */
using UnityEngine;

public class PickTest : MonoBehaviour
{
	private UISprite m_spr;
	public Sprite[] PickAndNull;
	
	private void Start ()
	{
		m_spr = GetComponent<UISprite> ();
		m_spr.spriteName = PickAndNull [0].name;
	}
	
	private void Update ()
	{
		// Checked every frame so the sprite changes as soon as the shop selection or the pick
		// changes.
		if (PlayerManager.Instance.PickCharacter == PlayerManager.Instance.ShopSettingCharacter) {
			m_spr.spriteName = PickAndNull [1].name;
		} else {
			m_spr.spriteName = PickAndNull [0].name;
		}
	}
	
	/// <summary>
	/// Clicking asks SetCharacter to copy the shop selection into the picked character.
	/// </summary>
	private void OnClick ()
	{
		GameObject.Find ("SetCharacter").SendMessage ("PickCharacter");
	}
}
