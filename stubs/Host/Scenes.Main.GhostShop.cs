// The main scene's part for the ghost shop.
using UnityEngine;

public static partial class Scenes
{
	static void MainGhostShop(jMainManager main)
	{
	}
}
