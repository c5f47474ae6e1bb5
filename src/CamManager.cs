using UnityEngine;

/// <summary>
/// The camera rig on "CamManager". It follows the Player within the board that MapTools sets
/// (MinMoveXY to MaxMoveXY); the light, "mask", is its child and moves with it.
/// </summary>
public class CamManager : MonoBehaviour
{
	private bool Follow;
	
	private void LateUpdate ()
	{
		if (!Follow) {
			return;
		}
		
		GameObject player = GameObject.Find ("Player");
		if (!player) {
			return;
		}
		
		Vector3 pos = player.transform.position;
		Vector2 min = PlayerManager.Instance.MinMoveXY;
		Vector2 max = PlayerManager.Instance.MaxMoveXY;
		transform.position = new Vector3 (Mathf.Clamp (pos.x, min.x, max.x), Mathf.Clamp (pos.y, min.y, max.y), transform.position.z);
	}
	
	/// <summary>
	/// Sent by Player.OnEnable: a new life follows the player in the full light, even after a death
	/// inside LightSmallTrap's 3 s.
	/// </summary>
	private void ReStart ()
	{
		Follow = true;
		transform.Find ("mask").localScale = new Vector3 (1, 1, 1);
	}
	
	/// <summary>
	/// Sent by SceneChange.Pick: the camera stays at the origin.
	/// </summary>
	private void CamsLock ()
	{
		Follow = false;
		transform.position = new Vector3 (0, 0, transform.position.z);
	}
}
