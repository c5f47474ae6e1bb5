/*
 * Opening object that drifts left at start. A Ball collision turns on its animation and, 0.5 s
 * later, asks MainScene to fade out. The object turns itself off once Test is inactive.
 */
using UnityEngine;
using System.Collections;

public class Opening : MonoBehaviour {

	private Animator m_Ani;
	private Rigidbody2D m_rigid;
    public GameObject Test;

	// Use this for initialization
	void Start () {
		m_Ani = GetComponent<Animator> ();
		m_rigid = GetComponent<Rigidbody2D> ();
		// A single push of 50 sets the drift. No further force is applied.
		m_rigid.AddForce ((Vector3.left * 50));
    }
	
	// Update is called once per frame
	void Update () {
        if (!Test.active)
            gameObject.active = false;

	}


	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Ball") 
		{
            // The animator stays off until this hit, so the animation starts only when the ball
            // makes contact.
            m_Ani.enabled = true;
            StartCoroutine(CheckLife());
		}

	}


	void EndOpening()
	{
      Destroy(gameObject);
	}
    IEnumerator CheckLife()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("MainScene").SendMessage("FadeOutTest");
    }
}
