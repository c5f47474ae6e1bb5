/*
 * Rate button that fills its sprite in two 0.5 steps 0.05 s apart on enable, resets the fill on
 * disable, and opens the app's store listing when clicked.
 */
using UnityEngine;
using System.Collections;

public class ReviewB : MonoBehaviour
{
	private UISprite m_spr;
	private float Fill;
	
	private void OnEnable ()
	{
		m_spr = GetComponent<UISprite> ();
		StartCoroutine ("FillIn");
	}
	
	private void OnDisable ()
	{
		m_spr.fillAmount = 0f;
		Fill = 0;
	}
	
	private void Update ()
	{
	}
	
	private void OnClick ()
	{
		Application.OpenURL ("market://details?id=com.examplestudio.LightOn");
	}
	
	private IEnumerator FillIn ()
	{
		while (Fill < 1.0) {
			Fill += 0.5f;
			yield return new WaitForSeconds (0.05f);
			m_spr.fillAmount = Fill;
		}
	}
}
