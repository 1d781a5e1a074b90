// The main scene's part for the map, fishery, boat and fishing menus and the upgrade badges.
using UnityEngine;

public static partial class Scenes
{
	static void MainMenus(jMainManager main)
	{
		jUpgradeBadgeManager badges = main.upgradeBadgeManager;
		GameObject boat = Child(main.object_Buttons_Side, "object_Button_FishBoat");
		GameObject fishing = Child(main.object_Buttons_Side, "object_Button_Fishing");
		Put(main.object_Button_Fishery, badges.object_Badge_Fishery);
		Put(boat, main.sprite_FishBoat, main.label_FishBoatLevel, main.label_FishBoatSpeed, badges.object_Badge_FishBoat);
		Put(fishing, main.sprite_Fishing, main.label_FishingLevel, main.label_FishingCount, badges.object_Badge_Fishing);
		Hide(badges.object_Badge_Fishery, badges.object_Badge_FishBoat, badges.object_Badge_Fishing);
	}
}
