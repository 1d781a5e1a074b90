using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fishery: fish held with their prices, selling all of them for gold (count x price of each
/// species, raised by ghost shop item 7's value in percent) and the fishery upgrade (its capacity is
/// the row's desc).
/// </summary>
public class jFisheryManager : MonoBehaviour {

	public UILabel label_Level;
	public UILabel label_Count;
	public UILabel label_Capacity;
	public UILabel label_Price;
	public UILabel label_SellGold;
	public UILabel label_Table;

	public void showFishery() {
		refreshFisheryData();
		refreshFisheryTable(0);
	}

	public void refreshFisheryData() {
		jUpgradeBadgeManager.showRow(jUpgradeDataManager.getUpgradeData_Fishery(), jUserData.inst.getFisheryLevel(), label_Level, label_Capacity, label_Price);
		label_Count.text = jUserData.inst.getCatchCount().ToString("N0");
		label_SellGold.text = getSellGold().ToString("N0");
	}

	// The rows of the fish held: name, count and price. index (the species changed) is not
	// needed: all rows are rebuilt.
	public void refreshFisheryTable(int index) {
		List<FisheryItemData> fish = jMainManager.inst.getFishData();
		string rows = string.Empty;
		for (int i = 1; i <= fish.Count; i++) {
			int count = jUserData.inst.getFishCount(i);
			if (count > 0) {
				rows += fish[i - 1].name + " x" + count.ToString("N0") + "  " + price(fish[i - 1]).ToString("N0") + "G\n";
			}
		}
		label_Table.text = rows.TrimEnd();
	}

	private long getSellGold() {
		List<FisheryItemData> fish = jMainManager.inst.getFishData();
		long gold = 0;
		for (int i = 1; i <= fish.Count; i++) {
			gold += jUserData.inst.getFishCount(i) * price(fish[i - 1]);
		}
		return gold;
	}

	private static long price(FisheryItemData fish) {
		return fish.price * (100L + jUserData.inst.getGhostShopItemValue(7)) / 100;
	}

	public void clickedButton_SellAll() {
		jAudioManager.inst.playSfx("button");

		long gold = getSellGold();
		for (int i = 1; i <= jUserData.Fish_Index_Max; i++) {
			jUserData.inst.setFishCount(0, i, false);
		}
		jUserData_Fish.saveFish();
		jUserData.inst.addGold(gold, true);

		jMainManager.inst.refreshFisheryPercent();
		showFishery();
	}

	public void clickedButton_Upgrade() {
		if (!jUpgradeBadgeManager.upgrade(jUpgradeDataManager.getUpgradeData_Fishery(), jUserData.inst.getFisheryLevel(), jUserData.inst.setFisheryLevel)) {
			return;
		}
		jMainManager.inst.refreshManagementData();
		jMainManager.inst.refreshFisheryPercent();
		refreshFisheryData();
	}
}
