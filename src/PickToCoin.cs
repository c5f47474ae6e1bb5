/*
 * Holds no behaviour: all three of its callbacks are empty.
 */
using UnityEngine;

public class PickToCoin : MonoBehaviour
{
	private void OnEnable ()
	{
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
}
