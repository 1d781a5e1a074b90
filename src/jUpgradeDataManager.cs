/*
 * Reads each upgrade table through XmlParser from the folder named by jUserDefine.localeCode, so
 * the tables follow the current language; every getter goes through read with its own resource
 * name.
 */
using System.Collections.Generic;

/// <summary>
/// The upgrade tables, one UpgradeData row per level (row level - 1 is that level).
/// </summary>
public static class jUpgradeDataManager {

	public static List<UpgradeData> getUpgradeData_Fishery() {
		return read("UpgradeData_Fishery");
	}

	public static List<UpgradeData> getUpgradeData_FishBoat() {
		return read("UpgradeData_FishBoat");
	}

	public static List<UpgradeData> getUpgradeData_FisherMan() { return read("UpgradeData_FisherMan"); }

	public static List<UpgradeData> getUpgradeData_FishNet() { return read("UpgradeData_FishNet"); }

	public static List<UpgradeData> getUpgradeData_Bait() { return read("UpgradeData_Bait"); }

	private static List<UpgradeData> read(string name) {
		// With the default locale the path is "en/UpgradeData_Fishery".
		return XmlParser.Read<UpgradeData>(jUserDefine.localeCode + "/" + name, false, false);
	}
}
