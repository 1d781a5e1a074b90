using UnityEngine;

/// <summary>
/// Scratch tickets for gold, jewels or a potion.
/// </summary>
public class jLotteryManager : MonoBehaviour {

	public bool isActive;
	public UILabel label_LotteryCount;

	public void showLottery() {
	}
}
