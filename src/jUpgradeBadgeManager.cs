using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A badge on each menu button (fishery, boat, fishing) whose next upgrade is affordable, and the
/// upgrade step the menus share: row level - 1 of the table prices the step to level + 1; the last
/// row (max level) has none.
/// </summary>
public class jUpgradeBadgeManager : MonoBehaviour {

	public GameObject object_Badge_Fishery;
	public GameObject object_Badge_FishBoat;
	public GameObject object_Badge_Fishing;

	public void setUpgradeReq() {
		refreshUpgradeReq();
	}

	public void refreshUpgradeReq() {
		jUserData user = jUserData.inst;
		object_Badge_Fishery.SetActive(isAffordable(jUpgradeDataManager.getUpgradeData_Fishery(), user.getFisheryLevel()));
		object_Badge_FishBoat.SetActive(isAffordable(jUpgradeDataManager.getUpgradeData_FishBoat(), user.getFishBoatLevel()));
		object_Badge_Fishing.SetActive(isAffordable(jUpgradeDataManager.getUpgradeData_FisherMan(), user.getFisherManLevel())
			|| isAffordable(jUpgradeDataManager.getUpgradeData_FishNet(), user.getFishNetLevel())
			|| isAffordable(jUpgradeDataManager.getUpgradeData_Bait(), user.getBaitLevel()));
	}

	private static bool isAffordable(List<UpgradeData> table, int level) {
		return level < table.Count && jUserData.inst.getGold() >= table[level - 1].price;
	}

	/// <summary>The button tap of an upgrade: too little gold plays "lack" and changes nothing;
	/// else the price is paid and setLevel(level + 1) called. True when upgraded.</summary>
	public static bool upgrade(List<UpgradeData> table, int level, System.Action<int> setLevel) {
		jAudioManager.inst.playSfx("button");
		if (level >= table.Count) {
			return false;
		}
		if (jUserData.inst.getGold() < table[level - 1].price) {
			jAudioManager.inst.playSfx("lack");
			return false;
		}
		jUserData.inst.addGold(-table[level - 1].price, true);
		setLevel(level + 1);
		jMainManager.inst.upgradeBadgeManager.refreshUpgradeReq();
		return true;
	}

	/// <summary>Shows a row's level, what the level gives and the price of its next upgrade
	/// ("MAX" at the last level).</summary>
	public static void showRow(List<UpgradeData> table, int level, UILabel label_Level, UILabel label_Desc, UILabel label_Price) {
		label_Level.text = "Lv." + level;
		label_Desc.text = table[level - 1].desc;
		label_Price.text = level < table.Count ? table[level - 1].price.ToString("N0") : "MAX";
	}
}
