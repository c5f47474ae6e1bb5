/*
 * Fires one arrow 1.8 s after it starts, in one of four random directions, and starts another
 * cycle each time its fire sound finishes. Start picks the direction and starts the sound muted.
 * FixedUpdate counts time and spawns the arrow. CheckLife pauses the sound while time is frozen,
 * and once the sound has ended it resets the timer and replays the sound. The sound can be heard
 * only while a Mask-tagged collider overlaps the trap.
 */
using UnityEngine;
using System.Collections;

public class ArrowTrap : MonoBehaviour {

	int RotatePosRnd;
	float Timer;
    GameObject Arrows;
	bool once;
    float Volume;
    AudioSource m_Audio;

    // Use this for initialization
    void Start () 
	{
		Arrows = Resources.Load ("03.Prefabs/Trap/Trap1_1/trab_J_2", typeof(GameObject)) as GameObject;
		//먼저 Rand 돌리기
		RotatePosRnd = Random.Range (0, 4);
		RotateSetPos (RotatePosRnd);

        m_Audio = GetComponent<AudioSource>();
        SoundManager.Instance.ArrowFire(m_Audio, 1.0f);
        // The volume is set after the sound starts, so the trap stays silent until OnTriggerStay2D
        // finds a Mask overlap.
        m_Audio.volume = 0;
	}

    void RotateSetPos(int num)
    {
        switch (num)
        {
            case 0: //Right
                transform.Rotate(new Vector3(0, 0, 0f));
                break;
            case 1: //Down
                transform.Rotate(new Vector3(0, 0, 90f));
                break;
            case 2: //Left
                transform.Rotate(new Vector3(0, 0, 180f));
                break;
            case 3: //up
                transform.Rotate(new Vector3(0, 0, 270));
                break;
        }
    }


    void FixedUpdate ()
    {
        // A new check is started on every physics step, and each check acts 0.1 s later.
        StartCoroutine("CheckLife");

        Timer += Time.deltaTime;
        // Here deltaTime is the fixed step. The once flag holds the trap to one arrow per cycle
        // until CheckLife clears it.
        if (Timer > 1.8f && !once)
        {
            GameObject Arrow = Instantiate(Arrows, Vector3.zero, transform.rotation);
            Arrow.transform.parent = gameObject.transform;
            // The arrow is parented to the trap and placed at local z -1.
            Arrow.transform.localPosition = new Vector3(0, 0, -1);
            Arrow.transform.localScale = new Vector3(1, 1, 1);
            // The direction index goes to the arrow so that its push matches the trap's rotation.
            Arrow.SendMessage("Fire", RotatePosRnd);
            once = true;
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Mask")
        {
            if (SoundManager.Instance.Mute)
                m_Audio.volume = 0;
            else 
                m_Audio.volume = 1;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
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
            m_Audio.Pause();
        else
        {
            m_Audio.UnPause();

            if (!m_Audio.isPlaying)
            {
                // Clearing both values rearms FixedUpdate, so the next arrow follows 1.8 s after
                // the sound restarts.
                Timer = 0;
                once = false;
                SoundManager.Instance.ArrowFire(m_Audio, 1.0f);
            }
        }
    }
}
