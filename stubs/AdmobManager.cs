// Stand-in for the ad service: no ad is fetched or shown; showing an interstitial is printed.
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
	public static AdmobManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void ShowInterstitialAd ()
	{
		Host.Log ("Interstitial ad shown");
	}
}
