/// <summary>
/// One upgrade level of the fishery, boat, fisherman, fishnet or bait, read from UpgradeData XML.
/// </summary>
public class UpgradeData {

	public int level;
	public int price;
	public int boatSpeed;
	public string desc = string.Empty;
}
