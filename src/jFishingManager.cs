/*
 * Shows the fisherman, fishnet and bait upgrade rows and buys their next levels. Each button
 * passes jUpgradeBadgeManager.upgrade the row's data, the current level and the setter that stores
 * the new level. Only when that call returns true is the screen redrawn by showFishing.
 */
using UnityEngine;

/// <summary>
/// The fisherman, fishnet and bait upgrades, one row each (level, what it gives, next price).
/// </summary>
public class jFishingManager : MonoBehaviour {

	public UILabel label_FisherManLevel;
	public UILabel label_FisherManDesc;
	public UILabel label_FisherManPrice;
	public UILabel label_FishNetLevel;
	public UILabel label_FishNetDesc;
	public UILabel label_FishNetPrice;
	public UILabel label_BaitLevel;
	public UILabel label_BaitDesc;
	public UILabel label_BaitPrice;

	public void showFishing() {
		jUpgradeBadgeManager.showRow(jUpgradeDataManager.getUpgradeData_FisherMan(), jUserData.inst.getFisherManLevel(), label_FisherManLevel, label_FisherManDesc, label_FisherManPrice);
		jUpgradeBadgeManager.showRow(jUpgradeDataManager.getUpgradeData_FishNet(), jUserData.inst.getFishNetLevel(), label_FishNetLevel, label_FishNetDesc, label_FishNetPrice);
		jUpgradeBadgeManager.showRow(jUpgradeDataManager.getUpgradeData_Bait(), jUserData.inst.getBaitLevel(), label_BaitLevel, label_BaitDesc, label_BaitPrice);
	}

	public void clickedButton_FisherMan() {
		if (jUpgradeBadgeManager.upgrade(jUpgradeDataManager.getUpgradeData_FisherMan(), jUserData.inst.getFisherManLevel(), jUserData.inst.setFisherManLevel)) {
			jMainManager.inst.refreshFisherMan();
			// Re-reads the fisherman level, capped at the number of fishermen, so the running
			// catch loop catches for the new count from its next tick.
			jMainManager.inst.fisherManManager.setFishingMaxCount();
			jMainManager.inst.refreshManagementData();
			showFishing();
		}
	}

	public void clickedButton_FishNet() {
		// The fishnet level bounds which materials a catch can draw; the bait level, below, bounds
		// the fish species.
		if (jUpgradeBadgeManager.upgrade(jUpgradeDataManager.getUpgradeData_FishNet(), jUserData.inst.getFishNetLevel(), jUserData.inst.setFishNetLevel)) {
			showFishing();
		}
	}

	public void clickedButton_Bait() {
		if (jUpgradeBadgeManager.upgrade(jUpgradeDataManager.getUpgradeData_Bait(), jUserData.inst.getBaitLevel(), jUserData.inst.setBaitLevel)) {
			showFishing();
		}
	}
}
