using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's saved progress: money, levels, counts and flags, each value in ES2 under its own
/// key (indexed values: the key followed by the 1-based index). A value never saved reads as a new
/// game's: level 1 for the distance level, fishery, boat, fisherman, fishnet and bait, 0 or empty
/// for the rest. The bool of the add/set methods refreshes what the main screen shows of the value,
/// only while scMain is up. resetGameData starts a new voyage: it forgets all but the name, the
/// intro and tutorial flags, special fishermen, black pearls, jewels, potions, ghost shop items,
/// masters items, the puzzle pieces and rewards taken, and the reset count (pets are kept by
/// jPetManager under its own keys).
/// </summary>
public class jUserData : MonoSingleton<jUserData> {

	public const int Fish_Index_Max = 20;
	public const int Material_Index_Max = 14;
	public const int SpecialFisherMan_Count = 3;
	public const int GhostShopItem_Index_Max = 13;
	public const int Spot_Index_Max = 50;

	// The pirates' bet, in gold.
	public static long Gamble_Input_Min = 10000;
	public static int Reset_Double_Jewel = 50;

	// Jewels paid for completing each of the 5 puzzle regions.
	public static int[] Puzzle_Reward_Jewel = new int[] { 10, 20, 30, 40, 50 };

	// Highest level of each ghost shop item, by item number - 1 (each item's data has 5 rows).
	public static int[] GhostShopItem_Level_Max = new int[] { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };

	private const int Puzzle_Region_Size = 10;

	private const string UserData_Name = "UserData_Name";
	private const string UserData_ShownIntro = "UserData_ShownIntro";
	private const string UserData_ShownTutorial = "UserData_ShownTutorial";
	private const string UserData_ShownFishBowl = "UserData_ShownFishBowl";
	private const string UserData_Gold = "UserData_Gold";
	private const string UserData_Jewel = "UserData_Jewel";
	private const string UserData_Blackpearl = "UserData_Blackpearl";
	private const string UserData_Lottery = "UserData_Lottery";
	private const string UserData_Distance = "UserData_Distance";
	private const string UserData_DistanceLevel = "UserData_DistanceLevel";
	private const string UserData_ResetCount = "UserData_ResetCount";
	private const string UserData_FishBoatSpeed = "UserData_FishBoatSpeed";
	private const string UserData_Level_Fishery = "UserData_Level_Fishery";
	private const string UserData_Level_Fishboat = "UserData_Level_Fishboat";
	private const string UserData_Level_Fisherman = "UserData_Level_Fisherman";
	private const string UserData_Level_Fishnet = "UserData_Level_Fishnet";
	private const string UserData_Level_Bait = "UserData_Level_Bait";
	private const string UserData_Level_Fishbowl = "UserData_Level_Fishbowl";
	private const string UserData_MaxCatchCount = "UserData_MaxCatchCount";
	private const string UserData_FishBowlMonster = "UserData_FishBowlMonster";
	private const string UserData_SpecialFisherman = "UserData_SpecialFisherman";
	private const string UserData_Posion = "UserData_Posion";
	private const string UserData_GhostShopLevel = "UserData_GhostShopLevel";
	private const string UserData_GhostShopValue = "UserData_GhostShopValue";
	private const string UserData_MastersLevel = "UserData_MastersLevel";
	private const string UserData_MastersValue = "UserData_MastersValue";
	private const string UserData_Puzzle = "UserData_Puzzle";
	private const string UserData_PuzzleReward = "UserData_PuzzleReward";

	private static T load<T>(string key, T newGameValue) {
		return ES2.Exists(key) ? ES2.Load<T>(key) : newGameValue;
	}

	// The main screen's labels and gauges are there only while scMain is up.
	private static bool isMainScene() {
		return jUIManager.inst.cur_scene == jUIManager.SCENELIST.scMain;
	}

	#region - - - - - - Name and flags - - - - - -

	public string getName() {
		return load(UserData_Name, string.Empty);
	}

	public void setName(string name) {
		ES2.Save(name, UserData_Name);
	}

	public bool isExistName() {
		return !string.IsNullOrEmpty(getName());
	}

	public bool getShownIntro() {
		return load(UserData_ShownIntro, false);
	}

	public void setShownIntro(bool isShown) {
		ES2.Save(isShown, UserData_ShownIntro);
	}

	public bool getShownTutorial() {
		return load(UserData_ShownTutorial, false);
	}

	public void setShownTutorial(bool isShown) {
		ES2.Save(isShown, UserData_ShownTutorial);
	}

	public bool isShownFishBowl() {
		return load(UserData_ShownFishBowl, false);
	}

	public void setShowFishBowl() {
		ES2.Save(true, UserData_ShownFishBowl);
	}

	// Forgetting a value makes it read as a new game's.
	public void resetGameData() {
		string[] keys = {
			UserData_Distance, UserData_DistanceLevel, UserData_Level_Fishery, UserData_Level_Fishboat,
			UserData_Level_Fisherman, UserData_Level_Fishnet, UserData_Level_Bait, UserData_FishBoatSpeed,
			UserData_MaxCatchCount, UserData_Gold, UserData_Lottery,
			UserData_Level_Fishbowl, UserData_FishBowlMonster, UserData_ShownFishBowl
		};
		foreach (string key in keys) {
			ES2.Delete(key);
		}
		jUserData_Fish.resetFish();
		jUserData_Material.resetMaterial();
	}

	#endregion

	#region - - - - - - Money - - - - - -

	public long getGold() {
		return load(UserData_Gold, 0L);
	}

	public void setGold(long gold) {
		ES2.Save(gold, UserData_Gold);
	}

	public void addGold(long gold, bool isRefresh) {
		setGold(getGold() + gold);
		if (isRefresh && isMainScene()) {
			jMainManager.inst.refreshData_Gold();
			jMainManager.inst.upgradeBadgeManager.refreshUpgradeReq();
		}
	}

	public int getJewel() {
		return load(UserData_Jewel, 0);
	}

	public void setJewel(int jewel) {
		ES2.Save(jewel, UserData_Jewel);
	}

	public void addJewel(int jewel, bool isRefresh) {
		setJewel(getJewel() + jewel);
		if (isRefresh && isMainScene()) {
			jMainManager.inst.refreshData_Jewel();
		}
	}

	public int getBlackPearl() {
		return load(UserData_Blackpearl, 0);
	}

	public void setBlackPearl(int blackPearl) {
		ES2.Save(blackPearl, UserData_Blackpearl);
	}

	public void addBlackPearl(int blackPearl) {
		setBlackPearl(getBlackPearl() + blackPearl);
	}

	public int getLottery() {
		return load(UserData_Lottery, 0);
	}

	public void setLottery(int lottery) {
		ES2.Save(lottery, UserData_Lottery);
	}

	public void addLottery(int lottery, bool isRefresh) {
		setLottery(getLottery() + lottery);
		if (isRefresh && isMainScene()) {
			jMainManager.inst.refreshData_Lottery();
		}
	}

	#endregion

	#region - - - - - - Voyage - - - - - -

	public float getDistance() {
		return load(UserData_Distance, 0f);
	}

	public void setDistance(float distance) {
		ES2.Save(distance, UserData_Distance);
	}

	public void addDistance(float distance) {
		setDistance(getDistance() + distance);
	}

	// The distance level: 1 before the first island, island n reached makes it n + 1. A rise counts
	// the islands reached only in the main scene, where the voyage reaches them (not by a load).
	public int getLevel() {
		return load(UserData_DistanceLevel, 1);
	}

	public void setLevel(int level) {
		int rise = level - getLevel();
		ES2.Save(level, UserData_DistanceLevel);
		if (rise > 0 && isMainScene()) {
			jAchievementManager.inst.addAchievementCount(jAchievementManager.Achievement_Island, rise);
		}
	}

	public int getResetCount() {
		return load(UserData_ResetCount, 0);
	}

	public void setResetCount(int count) {
		ES2.Save(count, UserData_ResetCount);
	}

	public void addResetCount() {
		setResetCount(getResetCount() + 1);
		jAchievementManager.inst.addAchievementCount(jAchievementManager.Achievement_Voyage, 1);
	}

	// The row's speed, raised by ghost shop item 4's value in percent.
	public int getFishBoatSpeed() {
		return load(UserData_FishBoatSpeed, 0) * (100 + getGhostShopItemValue(4)) / 100;
	}

	public void setFishBoatSpeed(int speed) {
		ES2.Save(speed, UserData_FishBoatSpeed);
	}

	// The boat in use is the boat level's.
	public int getUsedFishBoat() {
		return getFishBoatLevel();
	}

	#endregion

	#region - - - - - - Upgrade levels - - - - - -

	public int getFisheryLevel() {
		return load(UserData_Level_Fishery, 1);
	}

	public void setFisheryLevel(int level) {
		ES2.Save(level, UserData_Level_Fishery);
	}

	public int getFishBoatLevel() {
		return load(UserData_Level_Fishboat, 1);
	}

	public void setFishBoatLevel(int level) {
		ES2.Save(level, UserData_Level_Fishboat);
	}

	public int getFisherManLevel() {
		return load(UserData_Level_Fisherman, 1);
	}

	public void setFisherManLevel(int level) {
		ES2.Save(level, UserData_Level_Fisherman);
	}

	public int getFishNetLevel() {
		return load(UserData_Level_Fishnet, 1);
	}

	public void setFishNetLevel(int level) {
		ES2.Save(level, UserData_Level_Fishnet);
	}

	public int getBaitLevel() {
		return load(UserData_Level_Bait, 1);
	}

	public void setBaitLevel(int level) {
		ES2.Save(level, UserData_Level_Bait);
	}

	public int getFishBowlLevel() {
		return load(UserData_Level_Fishbowl, 0);
	}

	public void setFishBowlLevel(int level) {
		ES2.Save(level, UserData_Level_Fishbowl);
	}

	#endregion

	#region - - - - - - Catch - - - - - -

	// Fish and material counts are 1-based here and change in memory only; the callers save them
	// with jUserData_Fish.saveFish / jUserData_Material.saveMaterial.
	public int getFishCount(int index) {
		return jUserData_Fish.fishCount[index - 1];
	}

	public void setFishCount(int count, int index, bool isRefresh) {
		jUserData_Fish.fishCount[index - 1] = count;
		refreshCatch(isRefresh, false);
	}

	// Unlike the other count methods, index is the 0-based array index: the pet's
	// addFishCount(Fish_Index_Max - 2, 1) gives one of fish 19.
	public void addFishCount(int index, int count) {
		jUserData_Fish.fishCount[index] += count;
		refreshCatch(true, false);
	}

	public int getMaterialCount(int index) {
		return jUserData_Material.materialCount[index - 1];
	}

	public void setMaterialCount(int count, int index, bool isRefresh) {
		jUserData_Material.materialCount[index - 1] = count;
		refreshCatch(isRefresh, true);
	}

	public void addMaterialCount(int index, int count, bool isRefresh) {
		setMaterialCount(getMaterialCount(index) + count, index, isRefresh);
	}

	private void refreshCatch(bool isRefresh, bool isMaterial) {
		if (!isRefresh || !isMainScene()) {
			return;
		}
		jMainManager.inst.refreshFisheryPercent();
		if (isMaterial) {
			jMainManager.inst.popupMenuManager.refreshTransformer();
		}
	}

	// Fish and materials held: both fill the fishery.
	public int getCatchCount() {
		int count = 0;
		foreach (int fish in jUserData_Fish.fishCount) {
			count += fish;
		}
		foreach (int material in jUserData_Material.materialCount) {
			count += material;
		}
		return count;
	}

	// The fishery's capacity, raised by ghost shop item 10's value in percent.
	public int getMaxCatchCount() {
		return load(UserData_MaxCatchCount, 0) * (100 + getGhostShopItemValue(10)) / 100;
	}

	public void setMaxCatchCount(int count) {
		ES2.Save(count, UserData_MaxCatchCount);
	}

	// The dearest price among the fish the bait level can catch (fish level <= bait level).
	public int getCurrentHighestFishPrice() {
		int baitLevel = getBaitLevel();
		int price = 0;
		foreach (FisheryItemData fish in jFishAndMaterialData.inst.getFishData()) {
			if (fish.level <= baitLevel && fish.price > price) {
				price = fish.price;
			}
		}
		return price;
	}

	// Sea monsters in the fish bowl: count by name.
	public Dictionary<string, int> getFishBowlMonster() {
		return load(UserData_FishBowlMonster, new Dictionary<string, int>());
	}

	public void addFishbowlMonster(string name, int count) {
		Dictionary<string, int> monsters = getFishBowlMonster();
		monsters.TryGetValue(name, out int held);
		monsters[name] = held + count;
		ES2.Save(monsters, UserData_FishBowlMonster);
	}

	#endregion

	#region - - - - - - Items - - - - - -

	// Special fishermen owned, by slot - 1.
	public bool[] getSpecialFisherman_All() {
		return load(UserData_SpecialFisherman, new bool[SpecialFisherMan_Count]);
	}

	// index: slot number, 1-based.
	public void setSpecialFisherman_New(int index) {
		bool[] owned = getSpecialFisherman_All();
		owned[index - 1] = true;
		ES2.Save(owned, UserData_SpecialFisherman);
	}

	public int getPosionCount(int index) {
		return load(UserData_Posion + index, 0);
	}

	public void setPosion(int index, int count) {
		ES2.Save(count, UserData_Posion + index);
	}

	public int getGhostShopItemLevel(int index) {
		return load(UserData_GhostShopLevel + index, 0);
	}

	// The main screen shows no ghost shop level: isRefresh changes nothing.
	public void setGhostShopItemLevel(int level, int index, bool isRefresh) {
		ES2.Save(level, UserData_GhostShopLevel + index);
	}

	public int getGhostShopItemValue(int index) {
		return load(UserData_GhostShopValue + index, 0);
	}

	// With isRefresh the values the game keeps from items 3 (vault) and 5 (material making) are
	// updated at once, as after a purchase in the ghost shop.
	public void setGhostShopItemValue(int value, int index, bool isRefresh) {
		ES2.Save(value, UserData_GhostShopValue + index);
		if (!isRefresh) {
			return;
		}
		if (index == 3) {
			jUserDefine.ghostShopItemValue_Treasure = (100 + value) / 100f;
		} else if (index == 5) {
			jUserDefine.ghostShopItemValue_Material = value * 150;
		}
	}

	public string getGhostShopItemName(int index) {
		return XmlParser.Read<GhostShopItemData>(jUserDefine.localeCode + "/GhostShopItemData/GhostShopItemData" + index, false, false)[0].name;
	}

	public int getMastersItemLevel(int index) {
		return load(UserData_MastersLevel + index, 0);
	}

	public void setMastersItemLevel(int level, int index) {
		ES2.Save(level, UserData_MastersLevel + index);
	}

	public int getMastersItemValue(int index) {
		return load(UserData_MastersValue + index, 0);
	}

	public void setMastersItemValue(int value, int index) {
		ES2.Save(value, UserData_MastersValue + index);
	}

	#endregion

	#region - - - - - - Puzzle - - - - - -

	// Pieces found, 0 to Spot_Index_Max, in order: region 1's ten first, then region 2's ...
	public int getPuzzle() {
		return load(UserData_Puzzle, 0);
	}

	public void setPuzzle(int puzzle) {
		ES2.Save(puzzle, UserData_Puzzle);
	}

	public void addPuzzle() {
		setPuzzle(getPuzzle() + 1);
	}

	// Pieces found of region tabIndex (1..5).
	public int getPuzzleCount(int tabIndex) {
		int count = getPuzzle() - (tabIndex - 1) * Puzzle_Region_Size;
		return Mathf.Clamp(count, 0, Puzzle_Region_Size);
	}

	// Whether region tabIndex's jewel reward was taken.
	public bool getPuzzleRewardState(int tabIndex) {
		return load(UserData_PuzzleReward + tabIndex, false);
	}

	public void setPuzzleRewardState(int tabIndex) {
		ES2.Save(true, UserData_PuzzleReward + tabIndex);
	}

	#endregion
}
