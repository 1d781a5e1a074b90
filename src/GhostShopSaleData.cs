/// <summary>
/// Black pearls paid for the boat at one boat level, read from GhostShopSaleData XML.
/// </summary>
public class GhostShopSaleData {

	public int level;
	public int value;
}
