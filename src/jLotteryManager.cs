using UnityEngine;

/// <summary>
/// Scratch tickets (one per island reached). Scratching one takes a ticket and rolls 0-99: below
/// 60 the dearest fish price x 50 gold (ghost shop item 9 adds its value in percent), below 90
/// five jewels, else one of the four potions.
/// </summary>
public class jLotteryManager : MonoBehaviour {

	public bool isActive;
	public GameObject object_Lottery;
	public UILabel label_LotteryCount;
	public UILabel label_Result;

	public void showLottery() {
		isActive = true;
		object_Lottery.SetActive(true);
		label_Result.text = string.Empty;
		jMainManager.inst.refreshData_Lottery();
	}

	public void clickedButton_Scratch() {
		if (jUserData.inst.getLottery() <= 0) {
			return;
		}
		jUserData.inst.addLottery(-1, true);

		bool ja = jUIManager.inst.isJapanese();
		int rand = Random.Range(0, 100);
		if (rand < 60) {
			long gold = jUserData.inst.getCurrentHighestFishPrice() * 50L * (100 + jUserData.inst.getGhostShopItemValue(9)) / 100;
			jUserData.inst.addGold(gold, true);
			label_Result.text = ja ? gold.ToString("N0") + "ゴールド当たり！" : "You won " + gold.ToString("N0") + " gold!";
		} else if (rand < 90) {
			jUserData.inst.addJewel(5, true);
			label_Result.text = ja ? "宝石5個当たり！" : "You won 5 jewels!";
		} else {
			int potion = Random.Range(1, 5);
			jUserData.inst.setPosion(potion, jUserData.inst.getPosionCount(potion) + 1);
			label_Result.text = ja ? "ポーション当たり！" : "You won a potion!";
		}
	}

	public void clickedButton_Close() {
		isActive = false;
		object_Lottery.SetActive(false);
	}
}
