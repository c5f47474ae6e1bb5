using UnityEngine;

/// <summary>
/// The coin. Taking it scores; MapTools then moves it to a free tile (ChangeCoin), and it also
/// moves by itself after ChangeTime seconds on one tile.
/// </summary>
public class RndChange : MonoBehaviour
{
	public float Timer;
	public float ChangeTime = 10;
	private BoxCollider2D m_col;
	
	private void OnEnable ()
	{
		m_col = GetComponent<BoxCollider2D> ();
	}
	
	private void Update ()
	{
		// ChangeCoin sets Timer back to 0 when it moves the coin.
		Timer += Time.deltaTime;
		if (Timer > ChangeTime) {
			PlayerManager.Instance.CoinChange = true;
		}
	}
	
	private void OnTriggerEnter2D (Collider2D collision)
	{
		if (collision.tag == "Player") {
			GameObject.Find ("Player").SendMessage ("GetCoin");
			PlayerManager.Instance.Score++;
			PlayerManager.Instance.CoinCount++;
			PlayerManager.Instance.CoinGetCount++;
			PlayerManager.Instance.CoinChange = true;
			// Off until the coin has moved, so one touch counts once.
			m_col.enabled = false;
		}
	}
	
	/// <summary>
	/// Sent by MapTools.ChangeCoin once the coin stands on its new tile.
	/// </summary>
	private void CheckedCam ()
	{
		m_col.enabled = true;
	}
}
