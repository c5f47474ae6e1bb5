/*
 * Rolling stone trap that stops and plays the stone sound on enable, is destroyed 9 s after Start,
 * and sends CatchTrap to Player when it touches a Player-tagged collider.
 */
using UnityEngine;

public class Rolling : MonoBehaviour
{
	private Rigidbody2D m_rigid;
	private AudioSource m_Audio;

	private void OnEnable ()
	{
		m_Audio = GetComponent<AudioSource> ();
		m_rigid = GetComponent<Rigidbody2D> ();
		m_rigid.velocity = Vector2.zero;
		SoundManager.Instance.StoneSound (m_Audio);
	}

	private void Start ()
	{
		Destroy (gameObject, 9);
	}

	/// <summary>
	/// Silenced while the game is paused at time scale 0 or while sound is muted.
	/// </summary>
	private void Update ()
	{
		if (Time.timeScale == 0) {
			m_Audio.volume = 0;
		} else if (SoundManager.Instance.Mute) {
			m_Audio.volume = 0;
		} else {
			m_Audio.volume = 1;
		}
	}

	/// <summary>
	/// num 0 pushes right with no rotation; num 1 turns it 90 degrees and pushes down; other values
	/// do nothing.
	/// </summary>
	private void Fire (int num)
	{
		if (num == 0) {
			transform.Rotate (new Vector3 (0, 0, 0));
			m_rigid.AddForce (Vector2.right * 300);
		} else if (num == 1) {
			transform.Rotate (new Vector3 (0, 0, 90));
			m_rigid.AddForce (Vector2.down * 300);
		}
	}

	private void OnTriggerEnter2D (Collider2D collision)
	{
		if (collision.tag == "Player") {
			GameObject.Find ("Player").SendMessage ("CatchTrap");
		}
	}
}
