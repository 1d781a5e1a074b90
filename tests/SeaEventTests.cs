/*
 * Checks sea events, golden turtle and special character rolls, the fish bowl, lottery and tuna
 * auction by passing chosen roll values to the main manager's entry points. Go runs one fresh host
 * and fails on any exception, then returns the output with standard error appended. Events lists
 * the names of the cloned Object_ prefabs in printed order, so a test can compare which events are
 * on screen. The band-edge tests step the roll across boundaries, and a ghost shop value set
 * partway through moves the upper edges.
 */
using System.Text.RegularExpressions;
using Xunit;

public class SeaEventTests
{
	static readonly string ToMain = Play.ToMain();

	// What the host printed, then its standard error; no exception allowed.
	static string Go(string script)
	{
		using var play = new Play();
		string output = play.Run(ToMain + script);
		Assert.DoesNotContain("Exception", play.Errors);
		return output + play.Errors;
	}

	/// <summary>
	/// Captures the word before "(Clone)", so Object_Disaster(Clone) yields Disaster.
	/// </summary>
	static string Events(string output) { return string.Join(" ", Regex.Matches(output, @"Object_(\w+)\(Clone\)").Select(m => m.Groups[1].Value)); }

	[Fact]
	public void SeaEventRollsEachMinuteOneAtATime()
	{
		string[] o = Go("call jMainManager showSeaEvent 15\ncall jMainManager showSeaEvent 60\nshow transform_EventParent\n" +
			"call jMysteryIslandManager clickedButton_Leave\nwait 0.1\ncall jMainManager showSeaEvent 60\nshow transform_EventParent\nwait 125").Split("scene: ");
		// The roll of 60 made while the island was still up added no second event.
		Assert.Equal("MysteryIsland", Events(o[1]));
		Assert.Equal("Disaster", Events(o[2]));
		// The 125-second wait lets the timed rolls run. The count covers this whole last part,
		// which includes all of standard error.
		Assert.Equal(5, Regex.Matches(o[2], "Show Event").Count);
	}

	[Fact]
	public void SeaEventBandEdges()
	{
		string o = Go("call jMainManager showSeaEvent 14\nshow pirateShipManager\ncall jUserData setGold 10000\ncall jMainManager showSeaEvent 14\nshow pirateShipManager\n" +
			string.Join("", new[] { 15, 59, 60, 104, 105, 159, 160, -40, 170, 171 }.Select(v => v < 0
				? "call jUserData setGhostShopItemValue 40 6 false\n" : "call jMainManager eventEnd\ncall jMainManager showSeaEvent " + v + "\n")) +
			"show transform_EventParent");
		string[] shows = o.Split("scene: ");
		// Roll 14 brings pirates only once 10,000 gold is held.
		Assert.DoesNotContain("Pirates!", shows[1]);
		Assert.Contains("label_Ment \"Pirates! Bet 10,000 gold, or flee?\"", shows[2]);
		// Each roll first ends the current event. 160 and 171 bring nothing, and 170 brings a sea
		// monster only after the ghost shop value is set.
		Assert.Equal("MysteryIsland MysteryIsland Disaster Disaster SeaMonster SeaMonster SeaMonster", Events(shows[3]));
	}

	[Fact]
	public void PiratesBetAtEvenOddsOrFlee()
	{
		string[] o = Go("call jUserData setGold 20000\ncall jMainManager showSeaEvent 1\ncall jPirateShipManager clickedButton_Bet\ncall jUserData getGold\nshow dripPopupManager\n" +
			"call jMainManager showSeaEvent 1\ncall jPirateShipManager clickedButton_Flee\ncall jUserData getGold\nshow pirateShipManager").Split("scene: ");
		// The bet is random, so either outcome is accepted, and the popup and gold must match it.
		bool won = o[0].Contains("= 30000");
		Assert.True(won || o[0].Contains("= 10000"));
		Assert.Contains(won ? "You won the bet!" : "You lost the bet...", o[1]);
		// Gold read again after fleeing, in o[1], is unchanged from the bet's result.
		Assert.Contains(won ? "= 30000" : "= 10000", o[1]);
		Assert.DoesNotContain("object_PirateShip", o[2]);
	}

	[Fact]
	public void IslandTreasurePaysPriceX100XVaultBonus()
	{
		string[] o = Go("call jUserData setGhostShopItemValue 50 3 true\ncall jMainManager showSeaEvent 30\ncall jMysteryIslandManager clickedButton_Explore\nwait 0.1\nshow transform_EventParent\n" +
			"call jTreasureManager clickedButton_Open\ncall jUserData getGold\ncall jMainManager showSeaEvent 30\ncall jMysteryIslandManager clickedButton_Leave\nwait 0.1\ncall jMainManager showSeaEvent 30\nshow transform_EventParent").Split("scene: ");
		Assert.Contains("label_Ment \"You found a treasure box!\"", o[1]);
		Assert.Contains("= 2250", o[1]);
		// After leaving the second island, another roll of 30 brings a fresh island.
		Assert.Equal("MysteryIsland", Events(o[2]));
	}

	[Fact]
	public void DisasterShakesAndLosesATenthOfEachSpecies()
	{
		string[] o = Go("call jUserData setFishCount 25 1 false\ncall jUserData setFishCount 1 2 false\ncall jUserData setFishCount 10 3 true\n" +
			"call jMainManager showSeaEvent 80\ncall camShake get_enabled\ncall jUserData getFishCount 1\ncall jUserData getFishCount 2\ncall jUserData getFishCount 3\nshow\nwait 3\n" +
			"call jMainManager showSeaEvent 15\nshow transform_EventParent").Split("scene: ");
		// A tenth of each species is lost, rounded up: 25 to 22, 1 to 0 and 10 to 9, which makes
		// the 5 in the message.
		Assert.Contains("= True\n= 22\n= 0\n= 9", o[0]);
		Assert.Contains("\"A storm! 5 fish were lost...\"", o[1]);
		Assert.Contains("label_FisheryPercent \"62%\"", o[1]);
		// After 3 s the disaster is gone, and roll 15 shows an island.
		Assert.Equal("MysteryIsland", Events(o[2]));
	}

	[Fact]
	public void SeaMonsterTappedGoesToTheBowlElseLeaves()
	{
		string[] o = Go("call jMainManager showSeaEvent 105\ncall jSeaMonsterManager clickedButton_Monster\nshow object_Buttons_Side\ncall object_Button_FishBowl get_depth\nwait 1\n" +
			"call object_Button_FishBowl get_depth\ncall jMainManager showSeaEvent 105\nwait 9.9\nshow transform_EventParent\nwait 0.2\nshow transform_EventParent\ncall jUserData getFishBowlMonster").Split("scene: ");
		Assert.Contains("object_Button_FishBowl [] (playing Default)", o[1]);
		Assert.Contains("= 516", o[1]);
		Assert.Contains("= 116", o[1]);
		// An untapped monster is still up at 9.9 s and gone at 10.1 s, and the bowl counts one
		// monster.
		Assert.Equal("SeaMonster", Events(o[2]));
		Assert.Equal("", Events(o[3]));
		Assert.Contains("= SeaMonster:1", o[3]);
	}

	[Fact]
	public void GoldTurtleFeverAndSpecialFisherman()
	{
		const string Fish = "call jUserData getFishCount 1\ncall jUserData getFishCount 2\n";
		string[] o = Go("call jUserData setFishBoatSpeed 0\ncall jMainManager CancelInvoke showSeaEvent_Rand\ncall jMainManager showGoldTurtle 50\ncall jMainManager clickedButton_GoldTurtle\nshow transform_EventParent\n" + Fish +
			"wait 30\n" + Fish + "wait 30\n" + Fish + "show transform_EventParent\n" +
			"call jMainManager showGoldTurtle 110\nshow object_ShipBase\nshow object_Button_SpecialCharacter\ncall jMainManager clickedButton_SpecialChar\nshow object_Button_SpecialCharacter").Split("scene: ");
		Assert.Contains("label_Time \"Fever time x2  30s\"", o[1]);
		// Twice as many catches in the fever's 30 s as in the next 30 s.
		int[] c = Regex.Matches(o[1], @"= (\d+)\n= (\d+)").Select(m => int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[2].Value)).ToArray();
		// c[1] - c[0] spans the fever's 30 s and c[2] - c[1] the next 30 s.
		Assert.Equal((c[2] - c[1]) * 2, c[1] - c[0]);
		Assert.Equal("", Events(o[2]));
		Assert.Contains("SpecialCharacter1", o[3]);
		Assert.Contains("(playing Default)", o[4]);
		// Roll 110 brings the special character instead of a turtle, and tapping it removes its
		// button.
		Assert.Contains("no active object", o[5]);

		// A second turtle's fever keeps the speed up after the first one ends.
		string two = "call jMainManager showGoldTurtle 50\ncall jMainManager clickedButton_GoldTurtle\n";
		c = Regex.Matches(Go("call jUserData setFishBoatSpeed 0\ncall jUserData setFisheryLevel 5\ncall jMainManager refreshManagementData\n" +
			"call jMainManager CancelInvoke showSeaEvent_Rand\n" + two + "wait 20\n" + two + "wait 10.5\n" + Fish + "wait 18\n" + Fish + "wait 30\n" + Fish),
			@"= (\d+)\n= (\d+)").Select(m => int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[2].Value)).ToArray();
		// Reads come at 30.5, 48.5 and 78.5 s after the first turtle. The 18-second gap falls
		// inside the second fever (20 to 50 s) and must catch more than the 30 s after it.
		Assert.True(c[1] - c[0] > c[2] - c[1], string.Join(" ", c));
	}

	[Fact]
	public void GoldTurtleBandEdges()
	{
		string script = "";
		foreach (int v in new[] { 99, 100, 127, 128, -20, 119, 120, 147, 148 })
			script += v < 0 ? "call jUserData setGhostShopItemValue 20 2 false\n" : "call jMainManager showGoldTurtle " + v +
				"\nshow object_Button_GoldTurtle\nshow object_Button_SpecialCharacter\ncall jMainManager clickedButton_GoldTurtle\ncall jMainManager clickedButton_SpecialChar\n";
		// Each roll's buttons are shown, then both tapped away.
		string shown = string.Join(" ", Go(script).Split("scene: ").Skip(1).Select(s => s.Contains("(playing") ? s.Contains("Turtle") ? "T" : "S" : "-"));
		// Pairs per roll: 99 turtle, 100 and 127 special character, 128 nothing. After the ghost
		// shop value: 119 turtle, 120 and 147 special character, 148 nothing.
		Assert.Equal("T - - S - S - - T - - S - S - -", shown);
	}

	[Fact]
	public void FishBowlMakesGoldUntilANewVoyage()
	{
		string[] o = Go("call jMainManager showSeaEvent 105\ncall jSeaMonsterManager clickedButton_Monster\nwait 1\ncall jMainManager showSeaEvent 105\ncall jSeaMonsterManager clickedButton_Monster\n" +
			"wait 60\ncall jMainManager showLeaveIsland\nshow object_Button_FishBowl\ncall jMainManager clickedButton_Fishbowl\nshow fishBowlManager\ncall jFishBowlManager clickedButton_Collect\n" +
			"call jUserData getGold\nshow object_Button_FishBowl\ncall jFishBowlManager clickedButton_CloseFishBowl\nshow fishBowlManager\nwait 60\ncall jMainManager resetGame 0\nwait 8\nshow object_Buttons_Side\ncall jFishBowlManager getGold").Split("scene: ");
		Assert.Contains("object_FishBowl_BerryMark", o[1]);
		// Two monsters over the 60-second wait make 300 gold, and collecting it adds that gold.
		Assert.Contains("label_Monster \"Sea monsters x2\"\n    label_Gold \"300\"", o[2]);
		Assert.Contains("= 300", o[2]);
		Assert.DoesNotContain("BerryMark", o[3]);
		Assert.DoesNotContain("object_FishBowl", o[4]);
		Assert.DoesNotContain("object_Button_FishBowl", o[5]);
		// resetGame 0 starts a new voyage: the bowl button is gone and its gold reads 0.
		Assert.Contains("= 0", o[5]);
	}

	[Fact]
	public void LotteryScratchTakesATicket()
	{
		string[] o = Go("call jUserData setLottery 1\ncall jMainManager clickedButton_LotteryTicket\nshow lotteryManager\ncall jLotteryManager clickedButton_Scratch\nshow lotteryManager\n" +
			"call jLotteryManager clickedButton_Scratch\ncall jUserData getLottery\ncall jLotteryManager clickedButton_Close\nshow lotteryManager").Split("scene: ");
		Assert.Contains("label_LotteryCount \"1\"", o[1]);
		// The prize is random, so any of the three results is accepted, and the ticket count drops
		// to 0.
		Assert.Matches("label_LotteryCount \"0\"\n    label_Result \"You won (750 gold|5 jewels|a potion)!\"", o[2]);
		Assert.Contains("= 0", o[2]);
		Assert.DoesNotContain("object_Lottery", o[3]);
	}

	[Fact]
	public void TunaIsSoldForTheBidOrDeclined()
	{
		string[] o = Go("call jMainManager showTunaAuction\nshow transform_EventParent\ncall jTunaAuctionManager clickedButton_Sell\nwait 0.1\ncall jUserData getGold\n" +
			"call jMainManager showTunaAuction\ncall jTunaAuctionManager clickedButton_Decline\nwait 0.1\nshow transform_EventParent\ncall jUserData getGold").Split("scene: ");
		// The bid is one of three, so it is captured and expected as the gold after selling.
		string bid = Regex.Match(o[1], "I bid (150|300|450) gold for your tuna!").Groups[1].Value;
		Assert.NotEqual("", bid);
		Assert.Contains("= " + bid, o[1]);
		Assert.Equal("", Events(o[2]));
		// Declining leaves no event on screen and the gold still at the bid.
		Assert.Contains("= " + bid, o[2]);
	}
}
