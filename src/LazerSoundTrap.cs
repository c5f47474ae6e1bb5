/*
 * Plays the laser sound at a volume set by a Mask-tagged collider. Volume starts at zero, is one
 * while a Mask stays inside the trigger (zero if SoundManager is muted), and drops to zero when
 * the Mask leaves. A Player entering sends CatchTrap to the object named Player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LazerSoundTrap : MonoBehaviour
{
	AudioSource m_Audio;
	// Start is called before the first frame update
	void Start()
    {
		m_Audio = GetComponent<AudioSource>();
		m_Audio.volume = 0;

		SoundManager.Instance.LazerSound(m_Audio);
	}

    // Update is called once per frame
    void Update()
    {
		StartCoroutine("CheckLife");
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player")
		{
			GameObject.Find("Player").SendMessage("CatchTrap");
		}
	}

	void OnTriggerStay2D(Collider2D collision)
	{
		if (collision.tag == "Mask")
		{
			if (SoundManager.Instance.Mute == true)
			{
				m_Audio.volume = 0;
			}
			else
			{
				m_Audio.volume = 1;
			}
		}
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.tag == "Mask")
		{
			m_Audio.volume = 0;
		}
	}


	IEnumerator CheckLife()
	{
		yield return new WaitForSeconds(0.1f);

		if (Time.timeScale == 0)
		{
			m_Audio.Pause();
		}
		else
		{
			m_Audio.UnPause();
			// Restarts the laser sound through SoundManager whenever it has stopped while the game
			// is not paused.
			if (!m_Audio.isPlaying)
			{
				SoundManager.Instance.LazerSound(m_Audio);
			}
		}
	}
}
