using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's shared state. Other scripts read and write these fields through Instance.
/// </summary>
public class PlayerManager : MonoBehaviour
{
	public static PlayerManager Instance;

	public int Score;
	public int MaxScore;
	public int CoinCount;
	public int DethCount;
	public int Level = 1;
	public int LevelCount;
	public int CoinGetCount;
	public int BuyC;
	public float Timer;
	public bool TimerOn;
	public bool RewardReset;
	public bool HardMode;
	public bool Pick;
	public bool NewC;
	public bool Reset;
	public bool CoinChange;
	public bool GameOver;
	public bool LightSmall;
	public string PickCharacter = "0";
	public string ShopSettingCharacter = "0";
	// Character 0 is owned from the start.
	public List<int> UseCharacter = new List<int> { 0 };
	public Vector3 PosParticle;
	public Vector2 MinMoveXY;
	public Vector2 MaxMoveXY;
	public Vector2 MapSize;
	
	private void Awake ()
	{
		Instance = this;
		// Reads back what the other scripts save.
		CoinCount = PlayerPrefs.GetInt ("Coin");
		MaxScore = PlayerPrefs.GetInt ("BestScore");
		TimerOn = PlayerPrefs.GetInt ("TimerOn") == 1;
		PickCharacter = PlayerPrefs.GetString ("LastCharacter", "0");
	}
	
	private void Update ()
	{
		// The free-coin cooldown: TimeToCoin drains its fill over 300 of Timer.
		if (TimerOn) {
			Timer += Time.deltaTime;
		}
	}
}
