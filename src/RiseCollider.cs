using UnityEngine;

public class RiseCollider : MonoBehaviour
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
	/// Any Player entering this trigger sends CatchTrap to the object named "Player".
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player")
		{
			GameObject.Find("Player").SendMessage("CatchTrap");
		}
	}
}
