using UnityEngine;

public class SlowTrap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The trap remains, so each entry resets Speed to 1 and starts another recovery.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player") 
		{
			GameObject.Find("Player").SendMessage("SlowTrap");
        }
	}
}
