/*
 * Result screen that shows the score and saves coins as "Coin" on enable, and after three or more
 * deaths shows an interstitial ad and resets the death count.
 */
using UnityEngine;

public class ScoreSet : MonoBehaviour
{
	public GameObject Score;
	public GameObject ReviewTest;
	
	private void OnEnable ()
	{
		Score.active = true;
		PlayerPrefs.SetInt ("Coin", PlayerManager.Instance.CoinCount);
		
		if (PlayerManager.Instance.DethCount >= 3) {
			AdmobManager.Instance.ShowInterstitialAd ();
			PlayerManager.Instance.DethCount = 0;
		}
	}
	
	private void OnDisable ()
	{
		Score.active = false;
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
}
