/*
 * Fires a laser on a cycle. Update adds up time, and after two seconds CheckLife shows the firing
 * sprite and activates LazerPoint for one second. It then restores the idle sprite and resets
 * Timer, so each cycle takes about three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LazerTrap : MonoBehaviour
{
	SpriteRenderer m_spr;
	Sprite[] m_ChangeSprite = new Sprite[2];
	float Timer;
	bool once = false;
	public GameObject LazerPoint;

	int Rnd;
	// Start is called before the first frame update
	void Start()
    {
		m_spr = GetComponent<SpriteRenderer>();
		m_ChangeSprite[0] = Resources.Load("04.Images/Trap/trab_D_new_1", typeof(Sprite)) as Sprite;
		m_ChangeSprite[1] = Resources.Load("04.Images/Trap/trab_D_new_2", typeof(Sprite)) as Sprite;
		// Random.Range with int bounds excludes the upper bound, so Rnd is 0 or 1: no turn, or a
		// 90-degree turn about z.
		Rnd = Random.Range(0, 2);
		if (Rnd == 0)
		{
			transform.Rotate(new Vector3(0, 0, 0));
		}
		else
		{
			transform.Rotate(new Vector3(0, 0, 90));
		}
	}

    // Update is called once per frame
    void Update()
    {
		Timer += Time.deltaTime;
		if (Timer > 2.0f && !once)
		{
			once = true;
			StartCoroutine("CheckLife");
		}
		
	}

	IEnumerator CheckLife()
	{
		m_spr.sprite = m_ChangeSprite[1];
		LazerPoint.active = true;
		yield return new WaitForSeconds(1.0f);
		m_spr.sprite = m_ChangeSprite[0];
		LazerPoint.active = false;
		Timer = 0;
		once = false;
	}
}
