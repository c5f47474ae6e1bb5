/*
 * Copies the shared coin count into the attached label on every physics step.
 */
using UnityEngine;

public class GetCoinLabel : MonoBehaviour
{
	private UILabel m_UILabel;
	
	private void Start ()
	{
		m_UILabel = GetComponent<UILabel> ();
	}
	
	private void FixedUpdate ()
	{
		m_UILabel.text = PlayerManager.Instance.CoinCount.ToString ();
	}
}
