/*
 * Shows or hides ChildWall according to the current sprite's name each frame. The audio volume
 * follows a Mask-tagged collider as in the other traps, starting at zero, and CheckLife pauses the
 * audio while time scale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RiseTrap : MonoBehaviour
{
	public GameObject ChildWall;

	SpriteRenderer m_SprRender;
	AudioSource m_Audio;
	// Start is called before the first frame update
	void Start()
    {
		m_Audio = GetComponent<AudioSource>();
		m_SprRender = GetComponent<SpriteRenderer>();
		m_Audio.volume = 0;
	}

    // Update is called once per frame
    void Update()
    {
		// The name from index 14 onward must parse as an integer, or int.Parse throws. A value of
		// 5 enables the wall and 3 disables it.
		if (int.Parse(m_SprRender.sprite.name.Substring(14)) > 3)
		{
			ChildWall.active = true;
		}
		else
		{
			ChildWall.active = false;
		}
		StartCoroutine("CheckLife");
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
			if (!m_Audio.isPlaying)
			{
			}
		}
	}
}
