/*
 * Scene switching hub that shows one ScenesList entry at a time after hiding all of them and
 * SpotLightP, plays button sounds, and sends a stage reset to either the tutorial or the stage
 * info.
 */
using UnityEngine;

public class SceneChange : MonoBehaviour
{
	public static SceneChange Instance;
	public GameObject[] ScenesList;
	
	public GameObject Rotation;
	public GameObject Score;
	public GameObject StateInfo;
	AudioSource m_Audio;
	public GameObject Toturial;
	public GameObject Balls;
	
	private void OnEnable ()
	{
		// Set on each enable, so Instance points to the most recently enabled SceneChange.
		Instance = this;
	}
	
	private void Start ()
	{
		m_Audio = GetComponent<AudioSource> ();
	}
	
	private void Update ()
	{
	}
	
	private void StartGames ()
	{
		Rotation.active = true;
		Score.active = true;
	}
	
	private void ClickSound ()
	{
		SoundManager.Instance.ButtonSound (m_Audio);
	}
	
	private void StageChange ()
	{
		StateInfo.active = true;
		StateInfo.SendMessage ("LevelUpStart");
	}
	
	/// <summary>
	/// A saved Toturial value of 0, which is also the PlayerPrefs default when the key was never
	/// saved, shows the tutorial; any other value hides it and sends ResetStart to StateInfo.
	/// </summary>
	private void StageResetChange ()
	{
		if (PlayerPrefs.GetInt ("Toturial") != 0) {
			Toturial.active = false;
			StateInfo.active = true;
			StateInfo.SendMessage ("ResetStart");
		} else {
			Toturial.active = true;
		}
	}
	
	/// <summary>
	/// Each opener activates a fixed index: PlayStart 0, ReStart 1, Shop 2 and Pick 3, so
	/// ScenesList needs at least four entries.
	/// </summary>
	public void PlayStart ()
	{
		AllClose ();
		ScenesList [0].active = true;
	}
	
	private void ReStart ()
	{
		AllClose ();
		ScenesList [1].active = true;
	}
	
	public void Shop ()
	{
		AllClose ();
		ScenesList [2].active = true;
	}
	
	/// <summary>
	/// Pick also sends CamsLock to CamManager after the pick scene is shown.
	/// </summary>
	public void Pick ()
	{
		AllClose ();
		ScenesList [3].active = true;
		GameObject.Find ("CamManager").SendMessage ("CamsLock");
	}
	
	private void AllClose ()
	{
		for (var i = 0; i < ScenesList.Length; i++) {
			ScenesList [i].active = false;
		}
		
		// Checked first because GameObject.Find returns null when no active object has that name.
		if (GameObject.Find ("SpotLightP")) {
			GameObject.Find ("SpotLightP").active = false;
		}
	}
	
	private void RotationOut ()
	{
		Rotation.active = false;
	}
}
