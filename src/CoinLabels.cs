/*
 * Copies the shared coin count into the attached label on every physics step.
 */
using UnityEngine;

public class CoinLabels : MonoBehaviour
{
	private UILabel Coins;

	private void Start ()
	{
		Coins = GetComponent<UILabel> ();
	}
	
	private void FixedUpdate ()
	{
		Coins.text = PlayerManager.Instance.CoinCount.ToString ();
	}
}
