/*
 * Moves one jaw of a bite trap. Its axis direction depends on whether the object is named Left or
 * Right. BiteOn starts a bite. Update then slides the jaw inward with its collider on until it
 * passes the ±0.25 mark, and afterwards slides it back out toward ±1 with the collider off. The
 * collider reports Player contact through CatchTrap.
 */
using UnityEngine;

public class Bite : MonoBehaviour {
    private bool BiteCycle;
    BoxCollider2D m_Collider;
    /// <summary>
    /// The inward step is applied per frame. For example, at 0.05 a jaw at x = -1 needs about 25
    /// frames to pass 0.25, and the return at 0.1 takes about 13 frames.
    /// </summary>
    public float BiteOnSpeed = 0.05f;
    public float BiteOutSpeed = 0.1f;

    // Use this for initialization
    void Start () {
        m_Collider = GetComponent<BoxCollider2D>();
	}

    void BiteOn()
    {
        BiteCycle = true;
    }
	
	// Update is called once per frame
	void Update () {

        if (BiteCycle)
        {
            BiteStart();
        }
        else
        {
            BiteEnd();
        }

	}

    void BiteStart()
    {
        m_Collider.enabled = true;
        if (gameObject.name == "Left")
        {
            if (transform.localPosition.x < 0.25f)
                transform.localPosition += new Vector3(BiteOnSpeed, 0, 0);
            else
            {
                // Reaching the inner mark ends the bite, so the next Update call retracts the jaw.
                BiteCycle = false;
            }
        }

        if (gameObject.name == "Right")
        {
            if (transform.localPosition.x > -0.25f)
                transform.localPosition -= new Vector3(BiteOnSpeed, 0, 0);
            else
            {
                BiteCycle = false;
            }
        }

    }

    void BiteEnd()
    {

        // The collider is off while retracting, so the jaw can only catch the player on its way
        // in.
        m_Collider.enabled = false;
        if (gameObject.name == "Left")
        {
            if (transform.localPosition.x > -1.0f)
                transform.localPosition -= new Vector3(BiteOutSpeed, 0, 0);
        }

        if (gameObject.name == "Right")
        {
            if (transform.localPosition.x < 1.0f)
                transform.localPosition += new Vector3(BiteOutSpeed, 0, 0);
        }

    }

   void OnTriggerEnter2D(Collider2D collision)
   {
        if(collision.tag == "Player" && GameObject.Find("Player"))
        {
            GameObject.Find("Player").SendMessage("CatchTrap");
        }
   }
}
