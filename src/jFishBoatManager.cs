using UnityEngine;

/// <summary>
/// The fishing boat upgrade: the speed comes from the new level's row; reaching levels 6, 8 and 10
/// brings the special-fisherman mid-check with that level.
/// </summary>
public class jFishBoatManager : MonoBehaviour {

	public UILabel label_Level;
	public UILabel label_Speed;
	public UILabel label_Price;

	public void showFishBoat() {
		refreshFishBoatData();
	}

	public void refreshFishBoatData() {
		jUpgradeBadgeManager.showRow(jUpgradeDataManager.getUpgradeData_FishBoat(), jUserData.inst.getFishBoatLevel(), label_Level, label_Speed, label_Price);
	}

	public void clickedButton_Upgrade() {
		if (!jUpgradeBadgeManager.upgrade(jUpgradeDataManager.getUpgradeData_FishBoat(), jUserData.inst.getFishBoatLevel(), jUserData.inst.setFishBoatLevel)) {
			return;
		}
		jMainManager.inst.refreshFishBoat();
		jMainManager.inst.refreshQuestButton();
		jMainManager.inst.refreshManagementData();
		refreshFishBoatData();

		int level = jUserData.inst.getFishBoatLevel();
		if (level == 6 || level == 8 || level == 10) {
			jMainManager.inst.midCheckManager.showMidCheck(jMidCheckManager.MidCheckType.MidCheckType_Fisherman, level);
		}
	}
}
