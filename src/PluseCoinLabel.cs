/*
 * Floating reward label: each enable adds a random 10 to 29 coins, saves the total as "Coin" and
 * shows the amount, then the label rises 2 units a frame.
 */
using UnityEngine;

public class PluseCoinLabel : MonoBehaviour
{
	private UILabel m_Label;
	private int Coin;
	
	private void OnEnable ()
	{
		m_Label = GetComponent<UILabel> ();
		Coin = Random.Range (10, 30);
		PlayerManager.Instance.CoinCount += Coin;
		m_Label.text = Coin.ToString ();
		PlayerPrefs.SetInt ("Coin", PlayerManager.Instance.CoinCount);
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
		// Starting from the reset height of 36, it reaches 90 after 27 frames, then snaps back to
		// 36 and deactivates until the next reward.
		if (transform.localPosition.y < 90) {
			transform.localPosition += new Vector3 (0, 2, 0);
		} else {
			transform.localPosition = new Vector3 (0, 36, 0);
			gameObject.active = false;
		}
	}
}
