using UnityEngine;
using System.Collections;

/// <summary>
/// On the death particles that Player.PlayerDie spawns: a second later the board is cleared
/// (GameOver), the restart scene opens and the particle is removed.
/// </summary>
public class DethParticleScript : MonoBehaviour
{
	private void OnEnable ()
	{
		StartCoroutine ("CheckLife");
	}
	
	private IEnumerator CheckLife ()
	{
		yield return new WaitForSeconds (1);
		PlayerManager.Instance.GameOver = true;
		GameObject.Find ("ScenesManager").SendMessage ("ReStart");
		Destroy (gameObject);
	}
}
