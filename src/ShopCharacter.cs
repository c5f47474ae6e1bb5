/*
 * Swipe scroller for the shop: a horizontal drag of more than 100 pixels moves the strip 300
 * units, to the right unless character 0 is selected and to the left unless 15 is.
 */
using UnityEngine;

public class ShopCharacter : MonoBehaviour
{
	private float DownX;
	
	private void OnEnable ()
	{
		transform.position = Vector3.zero;
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			DownX = Input.mousePosition.x;
		}
		
		if (Input.GetMouseButtonUp (0)) {
			var UpX = Input.mousePosition.x;
			// Drags of 100 pixels or less in either direction are ignored; the end stops depend on
			// the selection that SetCharacter keeps.
			if ((UpX - DownX) > 100) {
				if (PlayerManager.Instance.ShopSettingCharacter != "0") {
					gameObject.transform.localPosition += new Vector3 (300, 0, 0);
				}
			} else if ((UpX - DownX) < -100) {
				if (PlayerManager.Instance.ShopSettingCharacter != "15") {
					gameObject.transform.localPosition -= new Vector3 (300, 0, 0);
				}
			}
		}
	}
}
