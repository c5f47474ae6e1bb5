/*
 * Stone spawner that counts time each physics step and, once a level-based limit is passed, spawns
 * RollStone under itself at the player's row or column, fires it in the current direction, then
 * picks the next direction at random.
 */
using UnityEngine;

public class RollingStone : MonoBehaviour
{
	public GameObject RollStone;
	public GameObject[] SpownPoint;
	public Vector2 TestSpown;
	
	private int MaxTime = 37;
	private int Rotate;
	private float RotatePosRnd = 0;
	private float Timer;
	
	private void OnEnable ()
	{
		Timer = 0; 
		// The limit is 40 - (2 * Level - 1): Level 1 gives 39, Level 5 gives 31 and Level 11 gives
		// 19; above level 11 it is fixed at 10.
		MaxTime = (40 - (2 * PlayerManager.Instance.Level - 1));

		if (PlayerManager.Instance.Level > 11) {
				MaxTime = 10; 
		}

		// Random.Range with int arguments gives 0 to 9, so values below 5 make directions 0 and 1
		// equally likely.
		RotatePosRnd = Random.Range (0, 10);
	
		if (RotatePosRnd < 5) {
			Rotate = 0;
		} else {
			Rotate = 1;		
		}
	}
	
	private void Start ()
	{
	}
	
	private void FixedUpdate ()
	{
		// Inside FixedUpdate, Time.deltaTime is the fixed timestep, so Timer counts simulated
		// seconds.
		Timer += Time.deltaTime; 
	
		if (Timer > MaxTime) {
			Debug.Log (Rotate);

			var stone = Instantiate (RollStone, Vector3.zero, transform.rotation);
			var pos = gameObject.transform.localPosition + PosPlayer (Rotate);

			Debug.Log (pos);
			Debug.Log (PosPlayer (Rotate));
			// pos already holds this spawner's offset, so it is set as the world position: the
			// stone is not moved by that offset a second time.
			stone.transform.parent = transform;
			stone.transform.position = pos;
			stone.transform.localScale = new Vector3 (1f, 1f, 1f);
		
			stone.SendMessage ("Fire", Rotate);
		
			RotatePosRnd = Random.Range (0, 10);
	
			if (RotatePosRnd < 5) {
				Rotate = 0;
			} else {
				Rotate = 1;		

			}

			// Resetting to 0 drops any overshoot past the limit, so the next stone waits the full
			// limit.
			Timer = 0;
		}
	}
	
	/// <summary>
	/// Direction 0 (rightward) spawns at TestSpown.x on the player's y; direction 1 (downward)
	/// spawns at the player's x on TestSpown.y; z is always 1, and without a Player object the
	/// player position counts as zero.
	/// </summary>
	private Vector3 PosPlayer (int num)
	{
		var Pos = Vector3.zero;

		if (GameObject.Find ("Player")) {
			Pos = GameObject.Find ("Player").transform.localPosition;
		}

		if (num == 0) {
			return new Vector3 (TestSpown.x, Pos.y, 1);
		} else {
			return new Vector3 (Pos.x, TestSpown.y, 1);
		}

	}
}
