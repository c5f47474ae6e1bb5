using UnityEngine;

public class SpinTrap : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	/// <summary>
	/// This is a collision callback, not a trigger callback, so it needs a non-trigger collider.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			Debug.Log("in?");
			// Sends the trap's position along with the message.
			collision.gameObject.SendMessage("SpinTrapCol", transform.position);
		}
	}
}
