/*
 * Fades the logo panel in and then hands control to the scene start. On startup it keeps the
 * screen awake and requests 1280x720 fullscreen.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {
	
	public float Timer;
	public UIPanel m_UiPanel;
	public GameObject Opening;


	// Use this for initialization
	void Start () {
		m_UiPanel = GetComponent<UIPanel>();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.SetResolution(1280,720,true);
	
	}
	
	// Update is called once per frame
	void Update () {
		Timer += Time.deltaTime;

		if(m_UiPanel.alpha < 1)
		{
			if(Timer > 0.1f)
			{
				// Alpha rises by 0.1 at most once every 0.1 s, so a panel starting at zero takes
				// about one second to appear fully.
				m_UiPanel.alpha += 0.1f;
				Timer = 0;
			}
        }
		else
		{
			gameObject.active = false;


			SceneChange.Instance.PlayStart();
		}
  }

    IEnumerator CheckLife()
    {

        yield return new WaitForSeconds(0.1f);
        gameObject.active = false;

        SceneChange.Instance.PlayStart();
    }
}
