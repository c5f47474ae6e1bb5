using UnityEngine;

public class SlowTraps : MonoBehaviour {

	private int RotatePosRnd;


	// Use this for initialization
	void Start () 
	{
		//먼저 Rand 돌리기
		RotatePosRnd = Random.Range (0, 4);
		// The upper bound is exclusive, so this picks 0–3, one of four quarter turns.
		RotateSetPos (RotatePosRnd);
	}

	void RotateSetPos(int num)
	{
		switch (num)
		{
		case 0: //Right
			transform.Rotate(new Vector3(0,0,0f));
			break;
		case 1: //Down
			transform.Rotate(new Vector3(0,0,90f));
			break;
		case 2: //Left
			transform.Rotate(new Vector3(0,0,180f));
			break;
		case 3: //up
			transform.Rotate(new Vector3(0,0,270));
			break;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
