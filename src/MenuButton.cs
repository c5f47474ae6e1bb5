/*
 * Main menu panel that swaps the open and closed views of its mode and menu sub-panels, starts
 * play through ScenesManager, and fades the panel in before sending EndOpening to the Ball object.
 */
using UnityEngine;
using System.Collections;

public class MenuButton : MonoBehaviour
{
	public GameObject[] ManuInfo;
	public GameObject[] ModeInfo;
	private UIPanel m_panel;
	
	public GameObject RotationUI;
	public GameObject ScoreUI;
	public GameObject MainScenes;
	public GameObject[] GameStartToPlay;
	AudioSource m_Audio;
	
	private bool Opening = true;
	
	private void OnEnable ()
	{
		m_Audio = GetComponent<AudioSource> ();
		m_panel = GetComponent<UIPanel> ();
	}
	
	private void Start ()
	{
	}
	
	/// <summary>
	/// Sets the audio volume from the mute flag before the fade starts.
	/// </summary>
	private void FadeOutTest ()
	{
		
		if (SoundManager.Instance.Mute) {
			m_Audio.volume = 0;
		} else {
			m_Audio.volume = 1;
		}
		
		StartCoroutine (AlphaTest ());
	}
	
	/// <summary>
	/// Raises alpha by 0.2 every 0.1 s, so from 0 it takes five steps, about 0.5 s, before
	/// EndOpening is sent and Opening is cleared.
	/// </summary>
	private IEnumerator AlphaTest ()
	{
		while (m_panel.alpha < 1.0) {
			yield return new WaitForSeconds (0.1f);
			m_panel.alpha += 0.2f;
		}
		
		GameObject.Find ("Ball").SendMessage ("EndOpening");
		Opening = false;
	}
	
	private void Update ()
	{
	}
	
	/// <summary>
	/// Clicking disables this component, which runs OnDisable and sets alpha back to 1.
	/// </summary>
	private void OnClick ()
	{
		enabled = false;
	}
	
	/// <summary>
	/// Leaves the panel fully opaque, so a later enable does not start faded.
	/// </summary>
	private void OnDisable ()
	{
		m_panel.alpha = 1;
	}
	
	/// <summary>
	/// Requests the click sound, hides the main scene, then has StageResetChange choose between the
	/// tutorial and the stage info.
	/// </summary>
	public void OnStartClick ()
	{
		GameObject.Find ("ScenesManager").SendMessage ("ClickSound");
		MainScenes.active = false;
		GameObject.Find ("ScenesManager").SendMessage ("StageResetChange");
	}
	
	/// <summary>
	/// In both arrays, index 0 is the closed view and index 1 is the open view; the close methods
	/// swap them back.
	/// </summary>
	public void OnModeToolOpen ()
	{
		ModeInfo [0].active = false;
		ModeInfo [1].active = true;
	}
	
	public void OnModeToolClose ()
	{
		ModeInfo [0].active = true;
		ModeInfo [1].active = false;
	}
	
	public void OnManuToolOpen ()
	{
		ManuInfo [0].active = false;
		ManuInfo [1].active = true;
	}
	
	public void OnManuToolClose ()
	{
		ManuInfo [0].active = true;
		ManuInfo [1].active = false;
	}
	
	/// <summary>
	/// After 0.1 s shows the rotation controls and every GameStartToPlay object, hides the main
	/// scene, and sets PlayerManager.Reset.
	/// </summary>
	private IEnumerator CheckLife ()
	{
		yield return new WaitForSeconds (0.1f);
		RotationUI.active = true;
		
		for (var i = 0; i < GameStartToPlay.Length; i++) {
			GameStartToPlay [i].active = true;
		}
		
		MainScenes.active = false;
		PlayerManager.Instance.Reset = true;
	}
}
