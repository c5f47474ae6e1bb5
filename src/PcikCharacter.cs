using UnityEngine;

public class PcikCharacter : MonoBehaviour
{
	public GameObject ScoreUI;
	public GameObject PickLight;
	public GameObject[] Buttons;
	
	//0 : 픽 버튼 1 : PIck됬다는 버튼 2 : CoinCheck 버튼 3 : 메인
	private void OnEnable ()
	{
		PickLight.active = true;
		PlayerManager.Instance.Pick = true;
		Buttons [3].active = true;
		// Below 100 coins, the coin-check button replaces the pick button.
		if (PlayerManager.Instance.CoinCount < 100) {
			Buttons [2].active = true;
			Buttons [0].active = false;
		} else {
			Buttons [0].active = true;
			Buttons [2].active = false;
		}
		ScoreUI.active = false;
	}
	
	private void OnDisable ()
	{
		// Hides every button so OnEnable decides afresh next time.
		for (var i = 0; i < Buttons.Length; i++) {
			Buttons [i].active = false;
		}
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	/// <summary>
	/// Draws a character for 100 coins, then shows it in the draw button's place (one draw a visit):
	/// New when it was not owned yet, else Owned.
	/// </summary>
	private void PickUp ()
	{
		PlayerManager.Instance.CoinCount -= 100;
		PlayerPrefs.SetInt ("Coin", PlayerManager.Instance.CoinCount);
		PlayerManager.Instance.BuyC = Random.Range (0, 16);
		PlayerManager.Instance.NewC = !PlayerManager.Instance.UseCharacter.Contains (PlayerManager.Instance.BuyC);
		if (PlayerManager.Instance.NewC) {
			PlayerManager.Instance.UseCharacter.Add (PlayerManager.Instance.BuyC);
		}
		Buttons [0].active = false;
		Buttons [1].active = true;
	}
}
