// The main scene's part for the sea events, the fish bowl, the lottery and the pirates.
using UnityEngine;

public static partial class Scenes
{
	static void MainSeaEvents(jMainManager main)
	{
		var bowl = main.fishBowlManager;
		Put(bowl.object_FishBowl, bowl.label_Monster, bowl.label_Gold);
		var lottery = main.lotteryManager;
		Put(lottery.object_Lottery, lottery.label_LotteryCount, lottery.label_Result);
		var pirates = main.pirateShipManager;
		Put(pirates.object_PirateShip, pirates.label_Ment);
		Hide(bowl.object_FishBowl, lottery.object_Lottery, pirates.object_PirateShip);
		SeaEventPrefabs();
	}

	/// <summary>Each event prefab: a GameObject carrying its manager, the fields wired.</summary>
	static void SeaEventPrefabs()
	{
		Engine.RegisterPrefab("MainScene/Object_FeverTime", () => Add<jFeverTimeManager>("Object_FeverTime").gameObject);
		Engine.RegisterPrefab("MainScene/Object_SeaMonster", () => Add<jSeaMonsterManager>("Object_SeaMonster").gameObject);
		Engine.RegisterPrefab("MainScene/Object_MysteryIsland", () => Add<jMysteryIslandManager>("Object_MysteryIsland").gameObject);
		Engine.RegisterPrefab("MainScene/Object_Disaster", () => Add<jNaturalDisasterManager>("Object_Disaster").gameObject);
		Engine.RegisterPrefab("MainScene/Object_Treasure", () => Add<jTreasureManager>("Object_Treasure").gameObject);
		Engine.RegisterPrefab("MainScene/Object_Tuna", () => Add<jTunaAuctionManager>("Object_Tuna").gameObject);
	}
}
