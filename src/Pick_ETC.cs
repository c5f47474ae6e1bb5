/*
 * Clicking shows the test object; disabling this component hides it again.
 */
using UnityEngine;

public class Pick_ETC : MonoBehaviour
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
	}
	
	private void OnClick ()
	{
		test.active = true;
	}
}
