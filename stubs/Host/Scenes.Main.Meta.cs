// The main scene's part for the event panels, quests, achievements, the encyclopedia and the mid-check popups.
using UnityEngine;

public static partial class Scenes
{
	static void MainMeta(jMainManager main)
	{
	}
}
