/*
 * Turns its own game object off whenever this component is disabled.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
	private void OnDisable ()
	{
		gameObject.active = false;
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
}
