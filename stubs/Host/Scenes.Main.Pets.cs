// The main scene's part for the pets, the potions and the item bag.
using UnityEngine;

public static partial class Scenes
{
	static void MainPets(jMainManager main)
	{
	}
}
