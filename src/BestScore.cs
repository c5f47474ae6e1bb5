/*
 * Each time it is enabled, raises the stored best score to the current score if that is higher,
 * saves it to PlayerPrefs under "BestScore", and shows it on the attached label.
 */
using UnityEngine;

public class BestScore : MonoBehaviour
{
	private UILabel m_UILabel;
	
	private void OnEnable ()
	{
		m_UILabel = GetComponent<UILabel> ();
	
		if (PlayerManager.Instance.Score > PlayerManager.Instance.MaxScore) {
			PlayerManager.Instance.MaxScore = PlayerManager.Instance.Score;
		}
		
		PlayerPrefs.SetInt ("BestScore", PlayerManager.Instance.MaxScore);
		m_UILabel.text = PlayerManager.Instance.MaxScore.ToString ();
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
}
