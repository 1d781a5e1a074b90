using UnityEngine;

/// <summary>
/// Sea event: a treasure box (found on a mystery island). Opening it pays the dearest fish price
/// x 100 x the vault bonus of ghost shop item 3 in gold, told by the captain, and ends the event.
/// </summary>
public class jTreasureManager : MonoBehaviour {

	public enum TreasureMode {
		TreasureMode_TreasureBox
	}

	public UILabel label_Ment;

	public void showTreasure(TreasureMode mode, int index) {
		label_Ment.text = jUIManager.inst.isJapanese() ? "宝箱を見つけた！" : "You found a treasure box!";
	}

	public void clickedButton_Open() {
		long gold = (long)(jUserData.inst.getCurrentHighestFishPrice() * 100 * jUserDefine.ghostShopItemValue_Treasure);
		jUserData.inst.addGold(gold, true);
		jMainManager.inst.dripPopupManager.showDripPopup(jUIManager.inst.isJapanese() ? gold.ToString("N0") + "ゴールドを手に入れた！" : "You got " + gold.ToString("N0") + " gold!", jDripPopupManager.FaceType.FaceType_Pleasure);

		jMainManager.inst.eventEnd();
		Destroy(gameObject);
	}
}
