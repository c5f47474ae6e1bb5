/*
 * Click handler that only checks the reward reset flag and returns.
 */
using UnityEngine;

public class AdmobTest : MonoBehaviour
{
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	private void OnClick ()
	{
		if (!PlayerManager.Instance.RewardReset) {
			return;
		}
	}
}
