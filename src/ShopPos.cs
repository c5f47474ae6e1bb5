/*
 * Holds the ShopbannerPos object array; its callbacks do nothing.
 */
using UnityEngine;

public class ShopPos : MonoBehaviour
{
	public GameObject[] ShopbannerPos;
	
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
