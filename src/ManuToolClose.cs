/*
 * Vibration and sound toggles: Nostick[0] and Nostick[1] are markers that are visible while
 * vibration or sound is off, and they are restored from PlayerPrefs on enable.
 */
using UnityEngine;

public class ManuToolClose : MonoBehaviour
{
	public GameObject[] Nostick;
	
	/// <summary>
	/// Only turns markers on; a marker that is already active stays active when the saved value is
	/// 0.
	/// </summary>
	private void OnEnable ()
	{
		if (PlayerPrefs.GetInt ("Mute") == 1) {
			Nostick [1].active = true;
		}
		
		if (PlayerPrefs.GetInt ("Vibration") == 1) {
			Nostick [0].active = true;
		}
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	/// <summary>
	/// A visible marker means vibration is off, so SoundManager.Vibration is set to the opposite of
	/// the marker and the marker state is saved as "Vibration".
	/// </summary>
	public void VibrationStop ()
	{
		Nostick [0].active = !Nostick [0].active;
		
		if (Nostick [0].active) {
			SoundManager.Instance.Vibration = false;
			PlayerPrefs.SetInt ("Vibration", 1);
		} else {
			SoundManager.Instance.Vibration = true;
			PlayerPrefs.SetInt ("Vibration", 0);
		}
	}
	
	/// <summary>
	/// Same pattern for sound: a visible marker means muted and is saved as "Mute" = 1.
	/// </summary>
	public void SoundStop ()
	{
		Nostick [1].active = !Nostick [1].active;
		
		if (Nostick [1].active) {
			Debug.Log ("2?");
			SoundManager.Instance.Mute = true;
			PlayerPrefs.SetInt ("Mute", 1);
		} else {
			SoundManager.Instance.Mute = false;
			PlayerPrefs.SetInt ("Mute", 0);
		}
	}
}
