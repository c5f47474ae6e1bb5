using UnityEngine;

// The host's part of an NGUI button that names a method on another object: a tap on the button
// calls that method there.
public class ButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string method;

	void OnClick ()
	{
		target.SendMessage (method);
	}
}
