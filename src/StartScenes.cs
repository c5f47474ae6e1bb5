/*
 * Start button that keeps its audio volume in step with mute; on click it plays the button sound,
 * then after 0.1 s hides the main scene and asks ScenesManager for StageResetChange.
 */
using UnityEngine;
using System.Collections;

public class StartScenes : MonoBehaviour
{
	public GameObject RotationUI;
	public GameObject ScoreUI;
	public GameObject MainScenes;
	public GameObject[] GameStartToPlay;
	AudioSource m_Audio;
	
	private void OnEnable ()
	{
	}
	
	private void Start ()
	{
		m_Audio = GetComponent<AudioSource> ();
	}
	
	private void Update ()
	{
		if (SoundManager.Instance.Mute) {
			m_Audio.volume = 0;
		} else {
			m_Audio.volume = 1;
		}
	}
	
	private void OnClick ()
	{
		Debug.Log (gameObject.name);
		SoundManager.Instance.ButtonSound (m_Audio);
		StartCoroutine ("CheckLife");
	}
	
	private IEnumerator CheckLife ()
	{
		yield return new WaitForSeconds (0.1f);
		MainScenes.active = false;
		
		GameObject.Find ("ScenesManager").SendMessage ("StageResetChange");
	}
}
