/*
 * Pulse effect whose scale grows by 0.1 up to 2, then shrinks until it drops below 1, repeating
 * until Once is set.
 */
using UnityEngine;
using System.Collections;

public class RepectCheck : MonoBehaviour
{
	private bool Once = false;
	private bool UP = true;
	
	/// <summary>
	/// Resetting UP and Once lets the pulse play again each time the object is enabled.
	/// </summary>
	private void OnEnable ()
	{
		UP = true;
		Once = false;
	}
	private void OnDisable ()
	{
		gameObject.active = false;
	}
	
	private void Start ()
	{
	}
	
	private void FixedUpdate ()
	{
		// A new CheckLife coroutine starts every physics step, so Once is set 0.9 s after the
		// first step, and each later coroutine sets the scale back to 1 when its own 0.9 s is up.
		StartCoroutine ("CheckLife");
		
		if (!Once) {
			if (UP) {
				if (transform.localScale.x < 2) {
					transform.localScale += new Vector3 (0.1f, 0.1f, 0);
				} else {
					UP = false;
				}
			} else {
				if (transform.localScale.x >= 1) {
					transform.localScale -= new Vector3 (0.1f, 0.1f, 0);
				} else {
					UP = true;
				}
			}
		}
	}
	
	private IEnumerator CheckLife ()
	{
		yield return new WaitForSeconds (0.9f);
		Once = true;
		transform.localScale = new Vector3 (1, 1, 1);
	}
}
