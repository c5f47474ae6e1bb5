using UnityEngine;

public class ConfuseTrap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// One-shot: the trap destroys itself after confusing the player.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player") 
		{
			GameObject.Find("Player").SendMessage("Confusion");
			Destroy(gameObject);
        }
	}
}
