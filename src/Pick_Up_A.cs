/*
 * Every frame shows the test object only while the player has at least 100 coins, the price of a
 * draw, and hides it on disable.
 */
using UnityEngine;

public class Pick_Up_A : MonoBehaviour
{
	public GameObject test;
	
	private void OnDisable ()
	{
		test.active = false;
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
		if (PlayerManager.Instance.CoinCount >= 100) {
			if (!test.active) {
				test.active = true;
			}
		} else {
			if (test.active) {
				test.active = false;
			}
		}
	}
}
