// Stand-in for the NGUI interface library: labels, sprites, panels and the press listener, with
// the members the game's scripts use. Nothing is drawn. Written from the game's calls, not NGUI's
// code.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate (GameObject go, bool state);

	public BoolDelegate onPress;

	public static UIEventListener Get (GameObject go) => go.GetComponent<UIEventListener> () ?? go.AddComponent<UIEventListener> ();
}
