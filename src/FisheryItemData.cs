/// <summary>
/// Holds one item's values as plain public fields; name starts empty, not null.
/// </summary>
public class FisheryItemData
{
    public string name = string.Empty;
    public int level;
    public float dropRatio;
    public int price;
    public int transformGold;
    public int transformCost;
}
