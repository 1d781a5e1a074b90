using System.Collections.Generic;

/// <summary>
/// The upgrade tables, one UpgradeData row per level.
/// </summary>
public static class jUpgradeDataManager {

	public static List<UpgradeData> getUpgradeData_Fishery() {
		return new List<UpgradeData>();
	}

	public static List<UpgradeData> getUpgradeData_FishBoat() {
		return new List<UpgradeData>();
	}
}
