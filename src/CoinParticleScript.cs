/*
 * Coin pickup effect that moves to a shared position, plays the coin sound, follows the mute
 * setting every frame and hides itself after one second.
 */
using UnityEngine;
using System.Collections;

public class CoinParticleScript : MonoBehaviour
{
	private AudioSource m_Audio;
	
	private void OnEnable ()
	{
		m_Audio = GetComponent<AudioSource> ();
		// The effect is placed at the shared particle position shifted by (-7.8, 4, 0), and this
		// happens again on every enable.
		transform.position = PlayerManager.Instance.PosParticle + new Vector3 (-7.8f, 4f, 0);
		StartCoroutine ("CheckLife");
		SoundManager.Instance.GetCoin (m_Audio);
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
		if (SoundManager.Instance.Mute) {
			m_Audio.volume = 0;
		} else {
			m_Audio.volume = 1;
		}
	}
	
	private IEnumerator CheckLife ()
	{
		yield return new WaitForSeconds (1);
		gameObject.active = false;
	}
}
