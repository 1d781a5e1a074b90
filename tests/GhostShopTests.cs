/*
 * Drives the ghost shop through scripted Play runs: opening and closing it, the captain's pearl
 * offer and its doubled form, the new voyage after a sale, buying items, and the effects that held
 * items have on play. Each script starts from In, which hands its setup calls to Play.ToMain, and
 * many go on with ToOffer to reach the captain's answer. Results are read from the returned text:
 * dumps after each show, values after "= " from get calls, and sound names from the audio dump.
 * Errors is checked for stray exceptions.
 */
using Xunit;

public class GhostShopTests
{
	// A returning player in the main scene; Main(...) sets values first.
	static string In(string set) => Play.ToMain(set);
	// From the shop's first choice to the captain's offer (or refusal).
	const string ToOffer = "call jMidCheckManager clickedButton_GhostShop\ncall jDialogueManager clickedButton_1\nwait 0.2\ncall jDialogueManager clickedButton_Next\nwait 0.2\ncall jDialogueManager clickedButton_Next\nwait 0.2\n";

	[Fact]
	public void SideButtonOpensTheShopWithItsMusicAndChoiceAndCloseRestores()
	{
		using var play = new Play();
		// Element 1 is the dump after the side button opens the shop, and element 2 is the dump
		// after Close.
		string[] s = play.Run(In("") + "call jMainManager clickedButton_GhostShop\nshow\ncall jGhostShopManager clickedButton_Close\nshow").Split("scene: ");
		Assert.Contains("audio_Bgm (played GhostShop)", s[1]);
		Assert.Contains("label_Button1 \"Came to sell\"", s[1]);
		Assert.Contains("label_Button2 \"Came to buy\"", s[1]);
		Assert.DoesNotContain("object_Buttons_Side", s[1]);
		Assert.Contains("audio_Bgm (played Main)", s[2]);
		Assert.Contains("object_Buttons_Side", s[2]);
		Assert.DoesNotContain("object_GhostShop\n      label_BlackPearlCount", s[2]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void CaptainRefusesBelowLevel8AndFrom8PaysTheTablePriceRaisedByItem13()
	{
		using var play = new Play("Japanese");
		// The first offer is asked at boat level 7 and refused with clickedButton_2. The second is
		// asked at level 8 with item 13 set to 15, then accepted with clickedButton_1, and the
		// pearl count is read last.
		string o = play.Run(In("call jUserData setFishBoatLevel 7") + ToOffer + "show jDialogueManager\ncall jDialogueManager clickedButton_2\n"
			+ "call jUserData setFishBoatLevel 8\ncall jUserData setGhostShopItemValue 15 13 false\n" + ToOffer
			+ "show jDialogueManager\ncall jDialogueManager clickedButton_1\nwait 1.5\ncall jUserData getBlackPearl");
		// The refusal names the level needed, wrapped in red colour markup.
		Assert.Contains("[ff0000]レベル８[-]", o);
		// 30 pearls at level 8, +15%: 34.5, cut to 34.
		Assert.Contains("黒真珠を34個", o);
		// The last get, the pearls after accepting, must equal the offered 34.
		Assert.EndsWith("= 34\n", o);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void DoubleSaleTakesJewelsAndDoublesThePearlsOrPlaysLackWithout()
	{
		using var play = new Play();
		// The first double-sale press has 49 jewels and is refused with the lack sound; the
		// second, after setJewel 51, goes through.
		string o = play.Run(In("call jUserData setFishBoatLevel 8\ncall jUserData setGhostShopItemValue 15 13 false\ncall jUserData setJewel 49") + ToOffer
			+ "call jDialogueManager clickedButton_GhostShop\nshow jAudioManager\ncall jUserData setJewel 51\ncall jDialogueManager clickedButton_GhostShop\nwait 1.5\ncall jUserData getJewel\ncall jUserData getBlackPearl");
		Assert.Contains("audio_Sfx (played lack)", o);
		// 51 jewels falling to 1 means the double sale cost 50, and the level-8 offer of 34
		// pearls, raised by item 13, doubled gives 68.
		Assert.EndsWith("= 1\n= 68\n", o);
		// The double sale also writes a stats line to Errors, matched here by its text.
		Assert.Contains("Stats: 흑진주 두배 환생", play.Errors);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void NewVoyageKeepsOnlyWhatTheSaleTextNamesAndFirstResetGivesGoldAndTheShop()
	{
		using var play = new Play();
		string[] s = play.Run(In("call jUserData setFishBoatLevel 8\ncall jUserData setGold 5000\ncall jUserData setJewel 7\ncall jUserData setBlackPearl 5\ncall jUserData setFishCount 3 1 false\ncall jUserData setPosion 1 2\ncall jUserData addFishbowlMonster M 1\ncall jUserData setPuzzle 15\ncall jUserData setPuzzleRewardState 1")
			+ ToOffer + "call jDialogueManager clickedButton_1\nwait 2.5\nshow jMainManager\ncall jUserData getGold\ncall jUserData getJewel\ncall jUserData getBlackPearl\ncall jUserData getFishBoatLevel\ncall jUserData getFishCount 1\ncall jUserData getPosionCount 1\ncall jUserData getFishBowlMonster\ncall jUserData getPuzzle\ncall jUserData getPuzzleRewardState 1\n"
			+ "wait 3.2\ncall jDialogueManager clickedButton_Next\ncall jUserData getGold\ncall jDialogueManager clickedButton_2\nshow jUIManager").Split("scene: ");
		// s[1] holds the main dump after the voyage and then every get in order. These are gold 0,
		// jewels 7 and pearls 35, which is 5 held plus the level-8 offer of 30 with item 13 unset.
		// Then come boat level 1, no sardines, 2 potions, an empty bowl, puzzle 15 with its
		// reward, and the 100000 gold of the first-reset dialogue.
		Assert.Contains("label_Title \"Voyage #2\"", s[1]);
		Assert.Contains("label_FishBoatSpeed \"36km\"", s[1]);
		// The puzzle and its reward taken stay.
		Assert.EndsWith("= 0\n= 7\n= 35\n= 1\n= 0\n= 2\n= \n= 15\n= True\n= 100000\n", s[1]);
		// s[2], after clickedButton_2 on the first-reset dialogue, is the shop open on its buy
		// choice.
		Assert.Contains("audio_Bgm (played GhostShop)", s[2]);
		Assert.Contains("label_Button2 \"Came to buy\"", s[2]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void BuyingTakesPearlsOrJewelsRaisesTheLevelAndStoresTheEffect()
	{
		using var play = new Play();
		string o = play.Run(In("call jUserData setBlackPearl 30\ncall jUserData setJewel 60") + "call jMainManager clickedButton_GhostShop\ncall jDialogueManager clickedButton_2\nshow GhostShopItem13\n"
			+ "call jGhostShopManager clickedButton_Item @GhostShopItem05\nshow label_Price\ncall jGhostShopManager clickedButton_Purchase\nshow label_Price\ncall jGhostShopManager clickedButton_Purchase\nshow jAudioManager\n"
			+ "call jGhostShopManager clickedButton_Cancel\ncall jGhostShopManager clickedButton_Item @GhostShopItem13\ncall jGhostShopManager clickedButton_Purchase\n"
			+ "call jUserData getBlackPearl\ncall jUserData getJewel\ncall jUserData getGhostShopItemLevel 5\ncall jUserData getGhostShopItemValue 5\ncall jUserData getGhostShopItemValue 13");
		Assert.Contains("GhostShopItem13\n  label_Level \"Lv.0\"\n  label_Price \"50\"", o);
		// Item 5's price label goes from 20 before the first purchase to 40 after it.
		Assert.Contains("label_Price \"20\"\nscene: scMain\nlabel_Price \"40\"", o);
		Assert.Contains("audio_Sfx (played lack)", o);
		// The 30 pearls less 20 for item 5 leave 10, too few for its next price of 40. Item 13's
		// price of 50 comes out of the 60 jewels, leaving 10. Item 5 reaches level 1 with value 1,
		// and item 13 stores value 10.
		Assert.EndsWith("= 10\n= 10\n= 1\n= 1\n= 10\n", o);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void ItemsHeldRaiseFishingBoatFishPriceFeverLotteryFisheryAndBowl()
	{
		using var play = new Play();
		string set = string.Concat(new[] { 1, 4, 7, 8, 9, 10, 11 }.Select(i => "call jUserData setGhostShopItemValue 50 " + i + " false\n"));
		const string Fish = "call jUserData getFishCount 1\ncall jUserData getFishCount 2\n";
		// Random sea events are cancelled before the timed catch, and the script calls sea event
		// 105 itself later.
		string[] o = play.Run(In(set + "call jUserData setFishCount 30 1 false\ncall jUserData_Fish saveFish\ncall jUserData setLottery 9") +
			"call jMainManager CancelInvoke showSeaEvent_Rand\n" + Fish + "wait 30\n" + Fish + "show label_FishBoatSpeed\nshow label_FisheryPercent\n" +
			"call jMainManager clickedButton_Fishery\nshow label_Table\ncall jMainManager showGoldTurtle 50\ncall jMainManager clickedButton_GoldTurtle\nshow label_Time\n" +
			"call jMainManager clickedButton_LotteryTicket\n" + string.Concat(Enumerable.Repeat("call jLotteryManager clickedButton_Scratch\nshow label_Result\n", 9)) +
			"call jMainManager showSeaEvent 105\ncall jSeaMonsterManager clickedButton_Monster\nwait 60\ncall jMainManager clickedButton_Fishbowl\nshow label_Gold").Split("scene: ");
		// Item 1: a catch every 2 s instead of 3.
		int[] c = System.Text.RegularExpressions.Regex.Matches(o[0], @"= (\d+)\n= (\d+)").Select(m => int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[2].Value)).ToArray();
		// c holds the sardines plus the second fish, counted before and after the 30-second wait;
		// 30 s at one catch per 2 s gives 15.
		Assert.Equal(15, c[1] - c[0]);
		Assert.Contains("\"54km\"", o[1]);
		// Item 10: 30 + 15 fish and the materials caught in 75, not 50.
		Assert.Matches("\"6\\d%\"", o[2]);
		Assert.Matches("Sardine x\\d+  15G", o[3]);
		Assert.Contains("\"Fever time x2  45s\"", o[4]);
		// The win may come from any of the nine scratches, so the whole output is searched rather
		// than one dump.
		Assert.Contains("\"You won 1,125 gold!\"", string.Concat(o));
		// o[^1] is the last dump, taken after the bowl is opened.
		Assert.Contains("label_Gold \"225\"", o[^1]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void LastLevelBackToTheListWithoutPriceAndItsDetailHidesThePriceBox()
	{
		using var play = new Play();
		string o = play.Run(In("call jUserData setBlackPearl 200\ncall jUserData setGhostShopItemLevel 4 3 false") + "call jMainManager clickedButton_GhostShop\ncall jDialogueManager clickedButton_2\n"
			+ "call jGhostShopManager clickedButton_Item @GhostShopItem03\ncall jGhostShopManager clickedButton_Purchase\nshow GhostShopItem03\n"
			+ "call jGhostShopManager clickedButton_Item @GhostShopItem03\nshow object_Detail\ncall jUserData getGhostShopItemValue 3");
		// After buying from level 4, the list row shows Lv.5 with no price line before the next
		// dump.
		Assert.Contains("GhostShopItem03\n  label_Level \"Lv.5\"\nscene", o);
		Assert.Contains("label_Name \"5 Vault\"", o);
		// The detail opened at the last level carries no money box.
		Assert.DoesNotContain("object_MoneyBox", o);
		// Item 3 stores value 50 at level 5.
		Assert.EndsWith("= 50\n", o);
		Assert.DoesNotContain("Exception", play.Errors);
	}
}
