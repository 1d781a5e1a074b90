/*
 * Drives the host through the main screen's menus with scripted console commands and checks the
 * scene dumps it prints. Each test builds its script with Play.ToMain and runs it in a fresh host
 * process through Play.Run. It then splits the output on "scene: ", so index 0 holds what was
 * printed before the first show and each later index holds one show's dump plus any call results
 * printed before the next show. Gold, levels and distances are set before the main scene loads, so
 * the screens open with those values. Most tests also require that standard error holds no
 * exception.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	// A returning player on the main screen; set values come before it.
	static string ToMain(string set) { return Play.ToMain(set); }

	[Fact]
	public void MenusSellAndUpgradeForGoldWithBadgesAndTooLittleGoldChangesNothing()
	{
		// Disposing the Play stops its servers and deletes its temporary save and cloud folders.
		using var play = new Play();
		// The fish counts are set after the main scene loads. The first show therefore sees 1000
		// gold and no fish, and the four purchase taps that follow the sale run against 1080 gold.
		string[] shows = play.Run(ToMain("call jUserData setGold 1000") + @"show object_Buttons_Side
call jUserData setFishCount 3 1 false
call jUserData setFishCount 2 3 false
call jMainManager clickedButton_Fishery
show fisheryManager
call jFisheryManager clickedButton_SellAll
call jFisheryManager clickedButton_Upgrade
show fisheryManager
call jMainManager clickedButton_FishBoat
call jFishBoatManager clickedButton_Upgrade
call jMainManager clickedButton_Fishing
call jFishingManager clickedButton_FisherMan
call jFishingManager clickedButton_Bait
show fishingManager
show jAudioManager
show object_Buttons_Side
call jUserData getGold
call jMainManager clickedButton_Map
show popupMenuManager
call jMainManager eventPlay
call jMainManager showTreasure
call jTreasureManager clickedButton_Open
show object_Buttons_Side").Split("scene: ");
		// shows[1] is the side buttons at 1000 gold, before the fish are set: both badges already
		// mark something affordable.
		Assert.Contains("object_Badge_Fishery", shows[1]);
		Assert.Contains("object_Badge_Fishing", shows[1]);
		// Each held species is listed with its count and unit price, and 3 x 10 + 2 x 25 = 80 is
		// the sale total checked next.
		Assert.Contains("label_Table \"Sardine x3  10G\\nHorse Mackerel x2  25G\"", shows[2]);
		Assert.Contains("label_SellGold \"80\"", shows[2]);
		// shows[3] is the fishery after SellAll and one Upgrade, so the sell table is empty.
		Assert.Contains("label_Capacity \"100\"", shows[3]);
		Assert.Contains("label_Price \"1,000\"", shows[3]);
		Assert.Contains("label_Table \"\"", shows[3]);
		Assert.Contains("label_FisherManDesc \"2 fishermen\"", shows[4]);
		Assert.Contains("label_BaitLevel \"Lv.1\"", shows[4]);
		// Of the four taps on fishery, boat, fisherman and bait upgrades, one found too little
		// gold, and the audio dump records the lack sound.
		Assert.Contains("(played lack)", shows[5]);
		// 1080 - 300 - 500 - 200 = 80: nothing affordable is left.
		Assert.Contains("= 80", shows[6]);
		// getGold prints after the side-button dump and before the next "scene: ", so its result
		// lands in the same part.
		Assert.Contains("label_FishBoatSpeed \"54km\"", shows[6]);
		Assert.DoesNotContain("object_Badge", shows[6]);
		// shows[7] is the map's popup menu for a player who has reached no island and sailed 0.0
		// km.
		Assert.Contains("label_Islands \"Islands reached: 0\"", shows[7]);
		Assert.Contains("label_Distance \"0.0km\"", shows[7]);
		// Gold from a treasure box makes the next upgrades affordable again.
		Assert.Contains("object_Badge_Fishing", shows[8]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void BoatLevelsSixEightAndTenBringTheSpecialFishermanMidCheck()
	{
		using var play = new Play();
		// Boat level 5 upgraded once becomes 6, the first of the levels that call up the special
		// fisherman.
		string output = play.Run(ToMain("call jUserData setGold 100000\ncall jUserData setFishBoatLevel 5") + @"call jMainManager clickedButton_FishBoat
call jFishBoatManager clickedButton_Upgrade
call jUserData getFishBoatSpeed
show jDialogueManager");
		// 126 is the speed read after the upgrade. The dialogue dump must name the speaker that
		// the mid-check brings.
		Assert.Contains("= 126", output);
		Assert.Contains("\"Mate\"", output);
	}

	[Fact]
	public void ConverterCostsTakeTheDiscountAndMastersRuleAndCheckGoldAndMaterials()
	{
		using var play = new Play();
		// The gold, ghost shop value and masters value go in before the main scene loads. Material
		// counts are set afterwards, once the scene is up.
		string[] shows = play.Run(ToMain("call jUserData setGold 1000\ncall jUserData setGhostShopItemValue 30 12 false\ncall jUserData setMastersItemValue 11 2") + @"call jUserData setMaterialCount 25 1 false
call jUserData setMaterialCount 10 13 false
call jMainManager clickedButton_MatTransformer
wait 0.1
call TransformerItem01 clickedButton_Transform
show TransformerItem01
call TransformerItem01 clickedButton_TransformAll
call TransformerItem13 clickedButton_Transform
show object_MatTransformer
show jAudioManager
show label_Gold
call jUserData setMaterialCount 30000000 13 false
call TransformerItem13 clickedButton_TransformAll
call jUserData getGold").Split("scene: ");
		// One Transform took material 1 from 25 to 15, and with 15 left the TransformAll button is
		// shown.
		Assert.Contains("label_count \"15\"", shows[1]);
		Assert.Contains("object_AllButton", shows[1]);
		// TransformAll took the remaining 15 down to 5, and item 02, the product, plays its
		// animation.
		Assert.Contains("label_count \"5\"", shows[2]);
		Assert.Contains("TransformerItem02 (playing Default)", shows[2]);
		Assert.Contains("label_count \"2\"", shows[2]);
		// Both result messages land in shows[2], each giving the material and gold one conversion
		// used.
		Assert.Contains("by using 9 Sapphire and 770 gold", shows[2]);
		Assert.Contains("by using 10 Ruby and 840 gold", shows[2]);
		// Item 13 asks 910 gold of the 860 left: "lack", its 10 stay.
		Assert.Contains("label_count \"10\"", shows[2]);
		Assert.Contains("(played lack)", shows[3]);
		// label_Gold reads 860 before the huge TransformAll. The getGold after it prints into the
		// same part.
		Assert.Contains("\"860\"", shows[4]);
		// 3,000,000 conversions at 910 gold are far beyond the 860 held: nothing is paid out.
		Assert.Contains("= 860", shows[4]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void VoyageEndsALegAtTheIslandWithLetterRewardAndPuzzleThenSailsOn()
	{
		using var play = new Play();
		// The first getDistance comes before any show, so its result falls in shows[0]. The
		// 53-second wait carries the boat to the first island.
		string[] shows = play.Run(ToMain("") + @"call jUserData getDistance
wait 53
show object_Island
call jAppellationManager clickedButton_StoryBottle
wait 1.1
show object_Story
call jAppellationManager clickedButton_Confirm
call jAppellationManager clickedButton_RewardBox
show object_PuzzleAndLottery
call jAppellationManager clickedButton_Confirm
show object_Puzzle
wait 2
call jUserData getLottery
call jUserData getDistance").Split("scene: ");
		// The trailing newline stops 0.01 from matching a longer number such as 0.015.
		Assert.Contains("= 0.01\n", shows[0]);
		Assert.Contains("label_IslandName \"Island #1\"", shows[1]);
		Assert.Contains("label_Title \"1st Letter\"", shows[2]);
		Assert.Contains("label_Desc1 \"You got Eastern Sea Treasure #1 and 1 Lotto ticket!\"", shows[3]);
		Assert.Contains("label_RewardState \"Puzzle 10% complete\"", shows[4]);
		// The lottery count is 1 from the reward box. The distance read after the 2-second wait
		// must be 0.52 to 0.59, so sailing has resumed past the island.
		Assert.Matches("= 1\n= 0\\.5[2-9]", shows[4]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void AnIslandWaitingBehindAnEventAcrossTheStartSceneSailsOnAtOneSpeed()
	{
		using var play = new Play();
		// Starting at 0.45 km, a sea event holds the island back. The player then leaves to the
		// start scene and returns, opens the island's letter and reward, and reads the distance
		// before and after 30 seconds.
		string o = play.Run(ToMain("call jUserData setDistance 0.45") + @"call jMainManager showSeaEvent 15
wait 6
call jMainManager clickedButton_Back
call backButtonPopupManager ClickedButton_O
wait 2
call jStartManager clickedButton_Start
wait 4.5
call jAppellationManager clickedButton_StoryBottle
wait 3
call jAppellationManager clickedButton_Confirm
call jAppellationManager clickedButton_RewardBox
call jAppellationManager clickedButton_Confirm
call jUserData getDistance
wait 30
call jUserData getDistance");
		// Collects every printed "= number" value in order. Invariant culture keeps the decimal
		// point from depending on the machine's locale.
		float[] d = Regex.Matches(o, @"= ([\d.]+)\n").Select(m => float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		// The last two readings bracket the 30-second wait. A gap of 0.29 to 0.31 km means the
		// boat neither stopped nor sailed at a different rate after the scene change.
		Assert.InRange(d[^1] - d[^2], 0.29f, 0.31f);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Theory]
	[InlineData("5", "5")]
	[InlineData("7.5", "6")]
	[InlineData("700", "51")]	// the last title's first leg never ends
	public void LevelComesFromTheTitleRecordsAndTheirLegs(string distance, string level)
	{
		using var play = new Play();
		// The newline after the level stops "5" from matching inside "51".
		Assert.Contains("= " + level + "\n", play.Run(ToMain("call jUserData setDistance " + distance) + "call jUserData getLevel"));
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void PuzzleTabsShowPercentsAndACompletedRegionPaysItsJewelsOnce()
	{
		using var play = new Play();
		// With the puzzle set to 12, the first tab reads 100%.
		string[] shows = play.Run(ToMain("call jUserData setPuzzle 12") + @"call jMainManager clickedButton_Collection
show object_Puzzle
call jPuzzleManager clickedButton_Reward
call jPuzzleManager closePuzzle
call jMainManager clickedButton_Collection
show object_Puzzle
call jPuzzleManager clickedButton_Tab @Button_Tab2
show object_Puzzle
show label_Jewel").Split("scene: ");
		// shows[1] is before the reward tap: complete, but object_Complete is not shown yet.
		Assert.Contains("label_Percent \"100%\"", shows[1]);
		Assert.Contains("label_RewardState \"Puzzle 100% complete\"", shows[1]);
		Assert.DoesNotContain("object_Complete", shows[1]);
		// After clickedButton_Reward and reopening the collection, the region is marked complete.
		Assert.Contains("object_Complete", shows[2]);
		// Tab 2 reads 20% and its unfinished part is covered by object_Blind.
		Assert.Contains("label_RewardState \"Puzzle 20% complete\"", shows[3]);
		Assert.Contains("object_Blind", shows[3]);
		// label_Jewel holds 10 after the one reward tap.
		Assert.Contains("\"10\"", shows[4]);
		Assert.DoesNotContain("Exception", play.Errors);
	}
}
