/*
 * Clicking toggles the sprite between the default and hard mode images and sets
 * PlayerManager.HardMode to match.
 */
using UnityEngine;

public class ModeSelect : MonoBehaviour
{
	private UISprite m_Spr;
	public Sprite[] Modes; //0 : Default 1: Hard
	
	private void OnEnable ()
	{
		m_Spr = GetComponent<UISprite> ();
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	/// <summary>
	/// A sprite name that matches neither entry changes nothing, so the sprite must start on one of
	/// the two Modes names.
	/// </summary>
	private void OnClick ()
	{
		if (m_Spr.spriteName == Modes [0].name) {
			m_Spr.spriteName = Modes [1].name;
			PlayerManager.Instance.HardMode = true;
		} else if (m_Spr.spriteName == Modes [1].name) {
			m_Spr.spriteName = Modes [0].name;
			PlayerManager.Instance.HardMode = false;
		}
	}
}
