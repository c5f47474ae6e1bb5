/*
 * Cooldown meter: while TimerOn is set, the fill is 1 minus Timer divided by 300, and at 0 or
 * below it clears TimerOn, saves it as 0, and resets the fill and Timer.
 */
using UnityEngine;

public class TimeToCoin : MonoBehaviour
{
	private UISprite m_spr;
	
	private void Start ()
	{
		m_spr = GetComponent<UISprite> ();
	}
	
	private void Update ()
	{
		if (PlayerManager.Instance.TimerOn) {
			m_spr.fillAmount = 1 - (PlayerManager.Instance.Timer / 300);
			
			if (m_spr.fillAmount <= 0) {
				PlayerManager.Instance.TimerOn = false;
				m_spr.fillAmount = 1;
				PlayerPrefs.SetInt ("TimerOn", 0);
				PlayerManager.Instance.Timer = 0;
			}
		}
	}
}
