/*
 * Kills the player on contact. When the object is a clone named trap_B_4, it also spins.
 */
using UnityEngine;

public class Traps1x1 : MonoBehaviour {

    private AudioSource m_Audio;
    private string name;

    private float Speed = 300;

    // Use this for initialization
    void Start () {
        // The name is read once in Start, so only the spawned name at that point decides whether
        // the trap spins.
        name = gameObject.name;
    }
	
	// Update is called once per frame
	void Update () {
        // At a Speed of 300, the trap turns about 300 degrees per second, independent of frame
        // rate.
        if (name == "trap_B_4(Clone)")
            transform.Rotate(Vector3.forward * Time.deltaTime  * Speed);
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player") 
		{
			GameObject.Find("Player").SendMessage("CatchTrap");
		}
	}
}
