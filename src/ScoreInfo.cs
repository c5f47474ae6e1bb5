/*
 * Writes the shared current score into the assigned label every frame.
 */
using UnityEngine;

public class ScoreInfo : MonoBehaviour
{
	public UILabel m_score;
	
	private void OnEnable ()
	{
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
		m_score.text = PlayerManager.Instance.Score.ToString ();
	}
}
