/*
 * Clicking toggles the global time scale between 0 and 1 and shows the pause image while it is 0.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
	public GameObject PauseImage;
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	private void OnClick ()
	{
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
			PauseImage.active = false;
		} else {
			Time.timeScale = 0;
			PauseImage.active = true;
		}
	}
}
