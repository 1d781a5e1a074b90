using System.Collections.Generic;

/// <summary>
/// The player's saved progress: money, levels, counts and flags.
/// </summary>
public class jUserData : MonoSingleton<jUserData> {

	public const int Fish_Index_Max = 20;
	public const int Material_Index_Max = 14;
	public const int SpecialFisherMan_Count = 3;
	public const int GhostShopItem_Index_Max = 13;
	public const int Spot_Index_Max = 50;

	public static long Gamble_Input_Min = 0;
	public static int Reset_Double_Jewel = 0;

	// Jewels paid for completing each of the 5 puzzle regions.
	public static int[] Puzzle_Reward_Jewel = new int[5];

	// Highest level of each ghost shop item, by item number - 1.
	public static int[] GhostShopItem_Level_Max = new int[GhostShopItem_Index_Max];

	#region - - - - - - Name and flags - - - - - -

	public string getName() {
		return string.Empty;
	}

	public void setName(string name) {
	}

	public bool isExistName() {
		return false;
	}

	public bool getShownIntro() {
		return false;
	}

	public void setShownIntro(bool isShown) {
	}

	public bool getShownTutorial() {
		return false;
	}

	public void setShownTutorial(bool isShown) {
	}

	public bool isShownFishBowl() {
		return false;
	}

	public void setShowFishBowl() {
	}

	public void resetGameData() {
	}

	#endregion

	#region - - - - - - Money - - - - - -

	public long getGold() {
		return 0;
	}

	public void setGold(long gold) {
	}

	public void addGold(long gold, bool isRefresh) {
	}

	public int getJewel() {
		return 0;
	}

	public void setJewel(int jewel) {
	}

	public void addJewel(int jewel, bool isRefresh) {
	}

	public int getBlackPearl() {
		return 0;
	}

	public void setBlackPearl(int blackPearl) {
	}

	public void addBlackPearl(int blackPearl) {
	}

	public int getLottery() {
		return 0;
	}

	public void setLottery(int lottery) {
	}

	public void addLottery(int lottery, bool isRefresh) {
	}

	#endregion

	#region - - - - - - Voyage - - - - - -

	public float getDistance() {
		return 0f;
	}

	public void setDistance(float distance) {
	}

	public void addDistance(float distance) {
	}

	public int getLevel() {
		return 0;
	}

	public void setLevel(int level) {
	}

	public int getResetCount() {
		return 0;
	}

	public void setResetCount(int count) {
	}

	public void addResetCount() {
	}

	public int getFishBoatSpeed() {
		return 0;
	}

	public void setFishBoatSpeed(int speed) {
	}

	public int getUsedFishBoat() {
		return 0;
	}

	#endregion

	#region - - - - - - Upgrade levels - - - - - -

	public int getFisheryLevel() {
		return 0;
	}

	public void setFisheryLevel(int level) {
	}

	public int getFishBoatLevel() {
		return 0;
	}

	public void setFishBoatLevel(int level) {
	}

	public int getFisherManLevel() {
		return 0;
	}

	public void setFisherManLevel(int level) {
	}

	public int getFishNetLevel() {
		return 0;
	}

	public void setFishNetLevel(int level) {
	}

	public int getBaitLevel() {
		return 0;
	}

	public void setBaitLevel(int level) {
	}

	public int getFishBowlLevel() {
		return 0;
	}

	public void setFishBowlLevel(int level) {
	}

	#endregion

	#region - - - - - - Catch - - - - - -

	public int getFishCount(int index) {
		return 0;
	}

	public void setFishCount(int count, int index, bool isRefresh) {
	}

	public void addFishCount(int index, int count) {
	}

	public int getMaterialCount(int index) {
		return 0;
	}

	public void setMaterialCount(int count, int index, bool isRefresh) {
	}

	public void addMaterialCount(int index, int count, bool isRefresh) {
	}

	public int getCatchCount() {
		return 0;
	}

	public int getMaxCatchCount() {
		return 0;
	}

	public void setMaxCatchCount(int count) {
	}

	public int getCurrentHighestFishPrice() {
		return 0;
	}

	public Dictionary<string, int> getFishBowlMonster() {
		return new Dictionary<string, int>();
	}

	public void addFishbowlMonster(string name, int count) {
	}

	#endregion

	#region - - - - - - Items - - - - - -

	public bool[] getSpecialFisherman_All() {
		return new bool[SpecialFisherMan_Count];
	}

	public void setSpecialFisherman_New(int index) {
	}

	public int getPosionCount(int index) {
		return 0;
	}

	public void setPosion(int index, int count) {
	}

	public int getGhostShopItemLevel(int index) {
		return 0;
	}

	public void setGhostShopItemLevel(int level, int index, bool isRefresh) {
	}

	public int getGhostShopItemValue(int index) {
		return 0;
	}

	public void setGhostShopItemValue(int value, int index, bool isRefresh) {
	}

	public string getGhostShopItemName(int index) {
		return string.Empty;
	}

	public int getMastersItemLevel(int index) {
		return 0;
	}

	public void setMastersItemLevel(int level, int index) {
	}

	public int getMastersItemValue(int index) {
		return 0;
	}

	public void setMastersItemValue(int value, int index) {
	}

	#endregion

	#region - - - - - - Puzzle - - - - - -

	public int getPuzzle() {
		return 0;
	}

	public void setPuzzle(int puzzle) {
	}

	public void addPuzzle() {
	}

	public int getPuzzleCount(int tabIndex) {
		return 0;
	}

	public bool getPuzzleRewardState(int tabIndex) {
		return false;
	}

	public void setPuzzleRewardState(int tabIndex) {
	}

	#endregion
}
