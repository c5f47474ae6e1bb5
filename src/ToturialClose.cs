using UnityEngine;

/// <summary>
/// On the Toturial panel: closing it is remembered, so SceneChange.StageResetChange shows it only
/// the first time, and the game starts.
/// </summary>
public class ToturialClose : MonoBehaviour
{
	private void OnClick ()
	{
		PlayerPrefs.SetInt ("Toturial", 1);
		GameObject.Find ("ScenesManager").SendMessage ("StageResetChange");
	}
}
