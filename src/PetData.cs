/// <summary>
/// Holds one level row of a pet's table, loaded by jPet through XmlParser.
/// </summary>
public class PetData {
    public int level;
    public int requestJewel;
    public int requestBlackPearl;
    public int effect;
    public string desc = string.Empty;

}
