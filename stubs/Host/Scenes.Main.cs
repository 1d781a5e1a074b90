// The main scene: jMainManager with the managers and objects its fields name (wired by the engine
// stand-in), grouped as the screen has them, plus the components the code gets, what starts
// hidden and the inspector values.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Blank art: the backgrounds and the boat of each level.</summary>
	static void MainPrefabs()
	{
		Engine.RegisterPrefab("BG/BG_Day", () => new GameObject("BG_Day"));
		Engine.RegisterPrefab("BG/BG_Night", () => new GameObject("BG_Night"));
		for (int level = 1; level <= 10; level++)
		{
			string name = "FishBoat_" + level.ToString("00");
			Engine.RegisterPrefab("FishBoat/" + name, () => new GameObject(name));
		}
	}

	static void MainScene()
	{
		var main = Add<jMainManager>("jMainManager");

		Put(main.object_Buttons_Top, main.object_Buttons_Top_Money, main.object_Buttons_Top_Money_Bg, main.object_Buttons_Top_Others);
		Put(main.object_Buttons_Top_Money, main.label_Gold.gameObject, main.label_Jewel.gameObject);
		Put(main.object_Buttons_Side, main.object_Button_Fishery, main.object_Button_FishBowl, main.object_Blind_FishBowl,
			main.object_Button_Left, main.object_Button_PremiumBox, main.grid_Back.gameObject, main.label_Lottery.gameObject);
		Put(main.object_Button_Left, main.object_Button_Quest2, main.object_Button_Quest3);
		Put(main.object_Button_Fishery, main.sprite_Fishery.gameObject, main.label_FisheryLevel.gameObject, main.label_FisheryPercent.gameObject);
		Put(main.object_Button_FishBowl, main.object_FishBowl_BerryMark);
		Put(main.grid_Back.gameObject, main.object_Button_Back);
		Put(main.object_Island, main.label_IslandName.gameObject, main.appellationManager.object_StoryBottle, main.appellationManager.object_Treasure);
		Put(main.object_ShipBase, main.object_FishBoat);
		Child(main.object_ShipBase, "Object_ShipParent");

		Anim(main.object_ShipBase, "ShipReset", "ArriveIsland");
		Anim(main.object_Button_Fishery);
		Anim(main.object_Button_FishBowl).gameObject.AddComponent<UISprite>();
		main.object_FishBowl_BerryMark.AddComponent<UISprite>();
		Anim(main.object_Button_GoldTurtle);
		Anim(main.object_Button_SpecialCharacter);
		for (int i = 1; i <= 3; i++) Anim(Child(main.grid_Skill.gameObject, "Skill" + i));
		main.object_SpecialCharacter = new GameObject[jUserData.SpecialFisherMan_Count];
		for (int i = 0; i < main.object_SpecialCharacter.Length; i++)
		{
			main.object_SpecialCharacter[i] = Child(main.object_ShipBase, "SpecialCharacter" + (i + 1));
			main.object_SpecialCharacter[i].AddComponent<jFisherMan>();
		}
		Hide(main.object_Island, main.object_ShadowBox, main.object_Button_GoldTurtle, main.object_Button_SpecialCharacter,
			main.object_Buttons_Top_Money_Bg, main.object_FishBowl_BerryMark);
		main.camShake.enabled = false;
		foreach (GameObject g in main.object_SpecialCharacter) g.SetActive(false);

		MainPopupMenu(main.popupMenuManager);
		MainPuzzle(main.puzzleManager);
		MainAppellation(main.appellationManager);
		MainFishing(main);
		MainMenus(main);
		MainMeta(main);
		MainSeaEvents(main);
		MainGhostShop(main);
		MainPets(main);
		Put(main.dripPopupManager.object_DripPopup, main.dripPopupManager.label_Ment, main.dripPopupManager.sprite_Face);
		Hide(main.dripPopupManager.object_DripPopup, main.backButtonPopupManager.object_Popup, main.premiumPopupManager.object_PremiumPopup, main.midCheckManager.object_MidCheck,
			main.ghostShopManager.object_GhostShop);
	}

	static void MainPopupMenu(jPopupMenuManager menu)
	{
		Put(menu.object_PopupMenu, menu.label_Title.gameObject, menu.label_Distance.gameObject, menu.object_NormalBg, menu.object_NormalBgBorder,
			menu.object_Map, menu.object_Fishery, menu.object_FishBoat, menu.object_Fishing, menu.object_MatTransformer);
		Put(menu.object_Map, menu.fishMapManager.gameObject);
		Put(menu.object_Fishery, menu.fisheryManager.gameObject);
		Put(menu.object_FishBoat, menu.fishBoatManager.gameObject);
		Put(menu.object_Fishing, menu.fishingManager.gameObject);
		Put(menu.object_MatTransformer, menu.transformerManager.gameObject);
		var items = new jMatTransformerItem[jUserData.Material_Index_Max];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = Add<jMatTransformerItem>(menu.transformerManager.transform, "TransformerItem" + (i + 1).ToString("00"));
			items[i].itemIndex = i + 1;
			items[i].gameObject.AddComponent<Animation>();
		}
		menu.transformerManager.transformerItems = items;
		Hide(menu.object_PopupMenu, menu.object_Map, menu.object_Fishery, menu.object_FishBoat, menu.object_Fishing, menu.object_MatTransformer);
	}

	static void MainPuzzle(jPuzzleManager puzzle)
	{
		int regions = jUserData.Puzzle_Reward_Jewel.Length;
		puzzle.object_puzzleTab = new GameObject[regions];
		puzzle.object_puzzleButton = new jPuzzleTabButton[regions];
		for (int t = 1; t <= regions; t++)
		{
			GameObject tab = Child(puzzle.object_Puzzle, "PuzzleTab" + t);
			for (int i = 1; i <= 10; i++)
			{
				GameObject piece = Child(tab, tab.name + "_" + i);
				piece.AddComponent<UISprite>().color = Color.gray;
				piece.AddComponent<TweenColor>().enabled = false;
			}
			puzzle.object_puzzleTab[t - 1] = tab;
			var button = Add<UISprite>(puzzle.object_Puzzle.transform, "Button_Tab" + t).gameObject;
			button.AddComponent<UIButton>();
			puzzle.object_puzzleButton[t - 1] = button.AddComponent<jPuzzleTabButton>();
		}
		puzzle.object_RewardButton.AddComponent<TweenScale>();
		Put(puzzle.object_Puzzle, puzzle.label_RewardState.gameObject, puzzle.label_Reward.gameObject, puzzle.object_Blind,
			puzzle.object_Complete, puzzle.object_RewardButton);
		Hide(puzzle.object_Puzzle);
	}

	static void MainAppellation(jAppellationManager appellation)
	{
		Put(appellation.object_Appellation, appellation.object_PuzzleAndLottery, appellation.object_Story);
		Put(appellation.object_PuzzleAndLottery, appellation.sprite_Puzzle.gameObject, appellation.label_Desc1.gameObject);
		Put(appellation.object_Story, appellation.tw_Story.gameObject, appellation.label_Story.gameObject, appellation.label_Title.gameObject);
		Anim(appellation.object_PuzzleAndLottery, "ShowPuzzleAndLottery1", "ShowPuzzleAndLottery2");
		Anim(appellation.object_StoryBottle);
		Hide(appellation.object_Appellation, appellation.object_PuzzleAndLottery, appellation.object_Story);
	}
}
