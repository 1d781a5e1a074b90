// The main scene's part for the fishermen, the tutorial, the guide and the camera shake.
using UnityEngine;

public static partial class Scenes
{
	static void MainFishing(jMainManager main)
	{
	}
}
