/*
 * On enable shows the go-shop/pick object; clicking hides the main scene and the SpotLightP
 * object, then asks ScenesManager to run StageResetChange, which shows either the tutorial or the
 * stage info.
 */
using UnityEngine;

public class PickCButton : MonoBehaviour
{
	private int name;
	public GameObject RotationUI;
	public GameObject ScoreUI;
	public GameObject MainScenes;
	public GameObject[] GameStartToPlay;
	public GameObject GoShop_PickObj;
	
	private void OnEnable ()
	{
		GoShop_PickObj.active = true;
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	private void OnDisable ()
	{

	}
	
	private void OnClick ()
	{
		MainScenes.active = false;
		GameObject.Find ("SpotLightP").active = false;
		GameObject.Find ("ScenesManager").SendMessage ("StageResetChange");
	}
}
