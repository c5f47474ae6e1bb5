/*
 * Clicking asks the MainScene object's MenuButton to close the menu sub-panel.
 */
using UnityEngine;

public class MenuToolOut : MonoBehaviour
{
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	private void OnClick ()
	{
		Debug.Log ("1");
		GameObject.Find ("MainScene").GetComponent<MenuButton> ().SendMessage ("OnManuToolClose");
	}
}
