using UnityEngine;

public class Traps : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Matches the object name "Player", not its tag, and calls PlayerDie directly.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject.name == "Player") {

			other.gameObject.SendMessage("PlayerDie");
		}
	}
}
