using UnityEngine;

/// <summary>
/// The fish bowl: every minute each sea monster held makes the dearest fish price x 10 gold (ghost
/// shop item 11 adds its value in percent), kept in ES2 (FishBowl_Gold) until collected; the berry
/// mark shows while some is waiting. A new voyage forgets the monsters (resetGameData) and
/// removeAllMonster the gold waiting.
/// </summary>
public class jFishBowlManager : MonoBehaviour {

	private const string FishBowl_Gold = "FishBowl_Gold";

	public GameObject object_FishBowl;
	public UILabel label_Monster;
	public UILabel label_Gold;

	void Start() {
		InvokeRepeating("makeGold", 60f, 60f);
	}

	private int getMonsterCount() {
		int count = 0;
		foreach (int n in jUserData.inst.getFishBowlMonster().Values) {
			count += n;
		}
		return count;
	}

	private long getGold() {
		return ES2.Exists(FishBowl_Gold) ? ES2.Load<long>(FishBowl_Gold) : 0L;
	}

	private void makeGold() {
		ES2.Save(getGold() + getMonsterCount() * jUserData.inst.getCurrentHighestFishPrice() * 10L * (100 + jUserData.inst.getGhostShopItemValue(11)) / 100, FishBowl_Gold);
		checkFishBowlMark();
		if (object_FishBowl.activeSelf) {
			showFishBowl();
		}
	}

	public void showFishBowl() {
		object_FishBowl.SetActive(true);
		label_Monster.text = (jUIManager.inst.isJapanese() ? "海の怪物 x" : "Sea monsters x") + getMonsterCount();
		label_Gold.text = getGold().ToString("N0");
	}

	public void clickedButton_Collect() {
		jUserData.inst.addGold(getGold(), true);
		ES2.Delete(FishBowl_Gold);
		checkFishBowlMark();
		showFishBowl();
	}

	public void clickedButton_CloseFishBowl() {
		object_FishBowl.SetActive(false);
	}

	public void checkFishBowlMark() {
		jMainManager.inst.object_FishBowl_BerryMark.SetActive(getGold() > 0);
	}

	public void removeAllMonster() {
		ES2.Delete(FishBowl_Gold);
		jMainManager.inst.refreshFishBowl();
	}
}
