// The main scene's part for the map, fishery, boat and fishing menus and the upgrade badges.
using UnityEngine;

public static partial class Scenes
{
	static void MainMenus(jMainManager main)
	{
	}
}
