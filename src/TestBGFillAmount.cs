/*
 * Fills the attached sprite once at Start in steps of 0.4, 0.05 s apart: 0.4, then 0.8, then 1.2,
 * which ends the loop.
 */
using UnityEngine;
using System.Collections;

public class TestBGFillAmount : MonoBehaviour
{
	private UISprite m_spr;
	private float Fill;
	
	private void Start ()
	{
		m_spr = GetComponent<UISprite> ();
		StartCoroutine ("FillIn");
	}
	
	private void Update ()
	{
	}
	
	private IEnumerator FillIn ()
	{
		while (Fill < 1.0) {
			Fill += 0.4f;
			yield return new WaitForSeconds (0.05f);
			m_spr.fillAmount = Fill;
		}
	}
}
