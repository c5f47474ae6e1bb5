using UnityEngine;
using System.Collections;

/// <summary>
/// The stage banner. SceneChange shows it and sends ResetStart (a new game) or LevelUpStart; it
/// reads "Stage N" for a second, then hides.
/// </summary>
public class StateInfo : MonoBehaviour
{
	// Find can't see the Player while it is inactive, so it is handed in.
	public GameObject Player;
	private UILabel m_Label;
	
	private void OnEnable ()
	{
		m_Label = GetComponent<UILabel> ();
	}
	
	private void Update ()
	{
		m_Label.text = "Stage " + PlayerManager.Instance.Level.ToString ();
	}
	
	private void ResetStart ()
	{
		// MapTools builds level 1 around the Player on Reset.
		Player.active = true;
		PlayerManager.Instance.Reset = true;
		GameObject.Find ("ScenesManager").SendMessage ("StartGames");
		StartCoroutine ("CheckLife");
	}
	
	private void LevelUpStart ()
	{
		// The player holds still while the stage shows.
		Player.GetComponent<Player> ().Stop = true;
		StartCoroutine ("CheckLife");
	}
	
	private IEnumerator CheckLife ()
	{
		yield return new WaitForSeconds (1);
		Player.GetComponent<Player> ().Stop = false;
		gameObject.active = false;
	}
}
