/*
 * Label that writes "Owned" into its UILabel each time it is enabled and deactivates its object
 * when disabled.
 */
using UnityEngine;

public class RepectTrue : MonoBehaviour
{
	private UILabel m_Label;
	private string OwnedText = "Owned";
	
	
	private void OnEnable ()
	{
		m_Label = GetComponent<UILabel> ();
		m_Label.text = OwnedText;
	}
	
	private void OnDisable ()
	{
		gameObject.active = false;
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
}
