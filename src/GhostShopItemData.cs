/// <summary>
/// One level of a ghost shop item, read from GhostShopItemData XML.
/// </summary>
public class GhostShopItemData {

	public int level;
	public string name = string.Empty;
	public string desc = string.Empty;
	public int money;
	public string effect = string.Empty;
	public string ment = string.Empty;
}
