/*
 * Switches two child objects by the number at the end of the current sprite's name, and sets the
 * audio volume from a Mask-tagged collider as the other traps do. Volume starts at zero.
 * CheckLife, started from Update, pauses the audio while time scale is zero and unpauses it
 * otherwise. childs must hold at least two objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rise2Trap : MonoBehaviour
{

	public GameObject[] childs;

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
		// The name from index 18 onward must parse as an integer n: 4 to 6 enables only childs[0],
		// 11 to 13 enables only childs[1], and any other value disables both. For n = 12, only
		// childs[1] is active.
		if (int.Parse(m_SprRender.sprite.name.Substring(18)) > 3 && int.Parse(m_SprRender.sprite.name.Substring(18)) < 7)
		{
			childs[0].active = true;
			childs[1].active = false;
		}
		else if (int.Parse(m_SprRender.sprite.name.Substring(18)) >= 7 && int.Parse(m_SprRender.sprite.name.Substring(18)) < 11)
		{
			childs[0].active = false;
			childs[1].active = false;
		}
		else if (int.Parse(m_SprRender.sprite.name.Substring(18)) >= 11 && int.Parse(m_SprRender.sprite.name.Substring(18)) < 14)
		{
			childs[0].active = false;
			childs[1].active = true;
		}
		else
		{
			childs[0].active = false;
			childs[1].active = false;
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
