/*
 * Clicking toggles the assigned credits object on or off.
 */
using UnityEngine;

public class CreditsOn : MonoBehaviour
{
	public GameObject Credits;
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	private void OnClick ()
	{
		Credits.active = !Credits.active;
	}
}
