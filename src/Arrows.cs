/*
 * Moves a spawned arrow with a single push and removes it after 3 s, or earlier on its first
 * contact with anything other than a Ball or Mask collider. A Player contact sends CatchTrap
 * before the arrow is destroyed.
 */
using UnityEngine;

public class Arrows : MonoBehaviour {

	Rigidbody2D m_rigid;
	Vector3 ActionPos = Vector3.zero;

    void OnEnable()
    {
        m_rigid = GetComponent<Rigidbody2D>();
        // Clears any leftover velocity so that only the push from Fire moves the arrow.
        m_rigid.velocity = Vector2.zero;
    }



    void Start () {
		Destroy (gameObject, 3.0f);
	}


	void Fire(int num)
	{
		// Each index gets one force of 300 in its direction. Any other value leaves the arrow
		// still.
		if (num == 0)		//Right
			m_rigid.AddForce ((Vector3.right * 300));
		else if (num == 1)	//Up
			m_rigid.AddForce ((Vector3.up * 300));
		else if (num == 2)	//Left
			m_rigid.AddForce ((Vector3.left * 300));
		else if (num == 3)	//Down
			m_rigid.AddForce ((Vector3.down * 300));
	}



    void Update () {
	}

	void OnTriggerEnter2D(Collider2D collision)
	{

        if (collision.tag == "Player")
        {
            GameObject.Find("Player").SendMessage("CatchTrap");
        }

        if (collision.tag != "Ball" && collision.tag != "Mask")
            Destroy (gameObject);
    }
}
