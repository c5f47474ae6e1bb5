/*
 * Hold-to-rotate button: a press listener on m_PressButton sets bHeld, and while it is held,
 * Update sends LeftRotationPlayer or RightRotationPlayer to Player each frame, chosen by this
 * object's name.
 */
using UnityEngine;

public class RotationButton : MonoBehaviour
{
	public GameObject m_PressButton;
	private bool bHeld;
	
	/// <summary>
	/// The listener is added here and removed in OnDisable, so re-enabling does not register it
	/// twice.
	/// </summary>
	private void OnEnable ()
	{
		bHeld = false;
		UIEventListener.Get (m_PressButton).onPress += ButtonPress;
	}
	
	private void OnDisable ()
	{
		bHeld = false;
		UIEventListener.Get (m_PressButton).onPress -= ButtonPress;
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
		if (bHeld) {
			if (gameObject.name == "Left_Rotate") {
				GameObject.Find ("Player").SendMessage ("LeftRotationPlayer");
			} else if (gameObject.name == "Right_Rotate") {
				GameObject.Find ("Player").SendMessage ("RightRotationPlayer");
			}
		}
	}
	
	/// <summary>
	/// Only a press from an object named Left_Rotate or Right_Rotate sets bHeld; any release clears
	/// it.
	/// </summary>
	private void ButtonPress (GameObject sender, bool state)
	{
		if (state) {
			if (sender.name == "Left_Rotate") {
				bHeld = true;
			} else if (sender.name == "Right_Rotate") {
				bHeld = true;
			}
		} else {
			bHeld = false;
		}
	}
}
