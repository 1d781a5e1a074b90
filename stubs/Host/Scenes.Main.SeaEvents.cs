// The main scene's part for the sea events, the fish bowl, the lottery and the pirates.
using UnityEngine;

public static partial class Scenes
{
	static void MainSeaEvents(jMainManager main)
	{
	}
}
