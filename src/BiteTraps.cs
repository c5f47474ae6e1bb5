/*
 * Sets up a two-jaw bite trap and runs it. Start turns the trap to one of two random orientations
 * and finds its Left and Right children. Player contact makes both jaws bite and plays the bite
 * sound after 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class BiteTraps : MonoBehaviour {
    private int RotatePosRnd;

    public GameObject[] Left_Right = new GameObject[2];
    private AudioSource m_Audio;

    // Use this for initialization
    void Start()
    {
        m_Audio = GetComponent<AudioSource>();


        //먼저 Rand 돌리기
        RotatePosRnd = Random.Range(0, 2);
        RotateSetPos(RotatePosRnd);
        // These lookups replace any references assigned in the inspector. Each named child must
        // exist, or Start fails here.
        Left_Right[0] = transform.Find("Left").gameObject;
        Left_Right[1] = transform.Find("Right").gameObject;
    }

    // Update is called once per frame
    void Update () {
	
	}

    void RotateSetPos(int num)
    {
        switch (num)
        {
            case 0: //상하
                transform.Rotate(new Vector3(0, 0, 0f));
                break;
            case 1: //좌우
                transform.Rotate(new Vector3(0, 0, 90f));
                break;

            default:    //좌우
                transform.Rotate(new Vector3(0, 0, 90f));
                break;
        }
    }



    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            StartCoroutine("CheckLife");
            for (int i = 0; i < Left_Right.Length; i++)
            {
                // Each jaw runs its own bite cycle in Bite.
                Left_Right[i].SendMessage("BiteOn");
            }
        }
    }

    IEnumerator CheckLife()
    {
        yield return new WaitForSeconds(0.1f);
        // Playback starts only if the sound is not already playing, so repeated contacts do not
        // restart it.
        if (!m_Audio.isPlaying)
            SoundManager.Instance.BiteTraps(m_Audio);
    }
}
