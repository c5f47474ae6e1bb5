/*
 * Free-coin button: while the shared timer runs, its collider is off and the child is shown;
 * clicking starts the timer, saves "TimerOn" as 1, and shows the label and particle objects.
 */
using UnityEngine;

public class CheckToFreeCoin : MonoBehaviour
{
	public GameObject child;
	public GameObject Labels;
	public GameObject Particle;
	private BoxCollider m_col;
	
	private void Start ()
	{
		m_col = GetComponent<BoxCollider> ();
	}
	
	/// <summary>
	/// Polled every frame so the button follows TimerOn changes made elsewhere, such as TimeToCoin
	/// clearing it when the countdown ends.
	/// </summary>
	private void Update ()
	{
		if (PlayerManager.Instance.TimerOn) {
			m_col.enabled = false;
			child.active = true;
		} else {
			m_col.enabled = true;
			child.active = false;
		}
	}
	
	private void OnClick ()
	{
		PlayerManager.Instance.TimerOn = true;
		PlayerPrefs.SetInt ("TimerOn", 1);
		Labels.active = true;
		Particle.active = true;
	}
}
