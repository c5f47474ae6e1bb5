using UnityEngine;

public class LightSmallTrap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The trap remains, so each entry starts another 3 s shrink.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player") 
		{
			GameObject.Find("Player").SendMessage("LightSmallTrap");
        }
	}
}
