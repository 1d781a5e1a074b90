/*
 * Checks jUserData's persistence, reset and derived values through Play scripts, reading results
 * back from the "= " lines in call order. Saved values must survive a second run. resetGameData
 * must clear progress but keep certain fields. Puzzle counts and the highest fish price must
 * follow fixed rules.
 */
using Xunit;

public class UserDataTests
{
	/// <summary>
	/// Keeps only returned values, in call order, without the "= " prefix or surrounding spaces; "=
	/// 42\n" yields "42".
	/// </summary>
	static string[] Values(string output)
	{
		return output.Split('\n').Where(l => l.StartsWith("= ")).Select(l => l.Substring(2).Trim()).ToArray();
	}

	[Fact]
	public void SavedValuesAreKeptAcrossARestart()
	{
		using var play = new Play();
		// 12345678901 is above the 32-bit int maximum of 2147483647, so gold must be stored as a
		// wider number. Fish and materials need their own saveFish and saveMaterial calls.
		play.Run("wait 2\ncall jUserData setGold 12345678901\ncall jUserData setName \"Ann Lee\"\n" +
			"call jUserData setBaitLevel 4\ncall jUserData setGhostShopItemLevel 2 3 false\n" +
			"call jUserData setGhostShopItemValue 15 3 false\ncall jUserData setSpecialFisherman_New 2\n" +
			"call jUserData setFishCount 5 3 false\ncall jUserData_Fish saveFish\n" +
			"call jUserData addMaterialCount 1 4 false\ncall jUserData_Material saveMaterial");
		// Fish and materials are reloaded with loadFish and loadMaterial before they are read.
		string output = play.Run("wait 2\ncall jUserData getGold\ncall jUserData getName\ncall jUserData getBaitLevel\n" +
			"call jUserData getGhostShopItemLevel 3\ncall jUserData getGhostShopItemValue 3\n" +
			"call jUserData getSpecialFisherman_All\ncall jUserData_Fish loadFish\ncall jUserData getFishCount 3\n" +
			"call jUserData_Material loadMaterial\ncall jUserData getMaterialCount 1");
		// setSpecialFisherman_New 2 marks only the second of three fishermen.
		Assert.Equal(new[] { "12345678901", "Ann Lee", "4", "2", "15", "False, True, False", "5", "4" }, Values(output));
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void PuzzleCountIsTheRegionsShareOfThePiecesInOrder()
	{
		using var play = new Play();
		string output = play.Run("wait 2\ncall jUserData getPuzzleCount 1\n" +
			"call jUserData setPuzzle 10\ncall jUserData getPuzzleCount 1\ncall jUserData getPuzzleCount 2\n" +
			"call jUserData setPuzzle 15\ncall jUserData getPuzzleCount 1\ncall jUserData getPuzzleCount 2\ncall jUserData getPuzzleCount 3\n" +
			"call jUserData setPuzzle 50\ncall jUserData getPuzzleCount 5");
		// Pieces fill regions in order, ten each: 10 pieces give 10 and 0, 15 give 10, 5 and 0,
		// and 50 fill region 5.
		Assert.Equal(new[] { "0", "10", "0", "10", "5", "0", "10" }, Values(output));
	}

	[Fact]
	public void ResetGameDataKeepsTheNameFlagsItemsJewelsAndResetCountOnly()
	{
		using var play = new Play();
		string output = play.Run("wait 2\ncall jUserData setName Ann\ncall jUserData setShownTutorial true\n" +
			"call jUserData setJewel 70\ncall jUserData setGold 500\ncall jUserData setResetCount 2\ncall jUserData setLevel 7\n" +
			"call jUserData setGhostShopItemLevel 3 1 false\ncall jUserData setFishNetLevel 4\n" +
			"call jUserData setPosion 1 2\ncall jUserData setPuzzleRewardState 1\ncall jUserData setShowFishBowl\n" +
			"call jUserData setSpecialFisherman_New 1\ncall jUserData setFishCount 9 1 false\ncall jUserData_Fish saveFish\n" +
			"call jUserData resetGameData\n" +
			"call jUserData getName\ncall jUserData getShownTutorial\ncall jUserData getJewel\ncall jUserData getGold\n" +
			"call jUserData getResetCount\ncall jUserData getLevel\ncall jUserData getGhostShopItemLevel 1\n" +
			"call jUserData getFishNetLevel\ncall jUserData getPosionCount 1\ncall jUserData getPuzzleRewardState 1\n" +
			"call jUserData isShownFishBowl\ncall jUserData getSpecialFisherman_All\n" +
			"call jUserData_Fish loadFish\ncall jUserData getFishCount 1");
		// Gold, level, fish net, the fish bowl flag and fish counts go back to start values. Name,
		// tutorial flag, jewels, reset count, ghost shop level, posion count, puzzle reward and
		// special fishermen stay.
		Assert.Equal(new[] { "Ann", "True", "70", "0", "2", "1", "3", "1", "2", "True", "False", "True, False, False", "0" },
			Values(output));
	}

	[Fact]
	public void HighestFishPriceIsTheDearestFishTheBaitCanCatch()
	{
		using var play = new Play();
		string output = play.Run("wait 2\ncall jUserData getCurrentHighestFishPrice\n" +
			"call jUserData setBaitLevel 3\ncall jUserData getCurrentHighestFishPrice\n" +
			"call jUserData setBaitLevel 10\ncall jUserData getCurrentHighestFishPrice");
		// Default bait gives 15, bait level 3 gives 90, and bait level 10 gives 24000.
		Assert.Equal(new[] { "15", "90", "24000" }, Values(output));
	}
}
