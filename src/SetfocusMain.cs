/*
 * On enable sets x to (Screen.width - 1280) / 2 - 100, so a width of 1920 gives 220.
 */
using UnityEngine;

public class SetfocusMain : MonoBehaviour
{
	private void OnEnable ()
	{
		gameObject.transform.localPosition = new Vector3 ((Screen.width - 1280) / 2 - 100, 0, 0);
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
}
