/*
 * Checks the main scene through scripted Play runs: how it builds from saved values, the
 * tutorial's steps, timed fishing into the fishery, the guide lines, camera shake, and pause.
 * Returning starts a run past the tutorial, and Next and Close are the dialogue and popup presses
 * the scripts repeat. Shows cuts the output at each "scene: " dump, and Values pulls the integers
 * printed after "= " so tests can index get results in call order.
 */
using Xunit;

public class MainTests
{
	static string[] Shows(string output) { return output.Split("scene: "); }
	/// <summary>
	/// Keeps every "= " line but "= True" and parses it as an int, so a script read this way may
	/// print only integers and True among its results. For example, "= 5", "= True", "= 1" gives
	/// {5, 1}.
	/// </summary>
	static int[] Values(string output) { return output.Split('\n').Where(l => l.StartsWith("= ") && l != "= True").Select(l => int.Parse(l[2..])).ToArray(); }
	const string Returning = "wait 2\ncall jUserData setShownTutorial true\n";
	const string Next = "call jDialogueManager clickedButton_Next\n", Close = "call popupMenuManager clickedButton_ClosePopupMenu\n";

	[Fact]
	public void MainStartBuildsFromSavedDataThenSideButtonsAndFishingAfterTheShip()
	{
		using var play = new Play();
		// shows[1] is taken one second into the main scene, while the mid-check is open. shows[2]
		// is taken after it closes and ends with the IsInvoking result.
		string[] shows = Shows(play.Run(Returning + @"call jUserData setName Bob
call jUserData setDistance 0.2
call jUserData setGold 5000
call jUserData setJewel 7
call jUserData setLottery 2
call jUserData setFishBoatLevel 5
call jUserData setFisherManLevel 2
call jUserData setFishCount 10 1 false
call jUserData_Fish saveFish
call jUIManager gotoScene scMain
wait 1
show jMainManager
wait 0.5
call midCheckManager clickedButton_Close
show jMainManager
call jMainManager IsInvoking showSeaEvent_Rand"));
		// Before the mid-check closes, the side buttons are absent and FisherMan1 is listed with
		// no animation playing.
		Assert.DoesNotContain("object_Buttons_Side", shows[1]);
		Assert.Contains("FisherMan1\n", shows[1]);
		foreach (string s in new[] { "label_Name \"Bob\"", "label_Map_Distance \"0.2km\"", "label_Gold \"5,000\"", "label_Jewel \"7\"",
			"label_Lottery \"2\"", "FishBoat_05", "object_Button_Quest2", "label_FisheryPercent \"20%\"", "FisherMan2 (playing Default)",
			"label_Title \"Voyage #1\"", "= True" })
			Assert.Contains(s, shows[2]);
		Assert.DoesNotContain("object_Button_Quest3", shows[2]);
		Assert.DoesNotContain("FisherMan3", shows[2]);
		Assert.Matches("BG_(Day|Night)", shows[2]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void TutorialGoesOnOnlyWithTheNamedActionsAndEndsWithFishing()
	{
		using var play = new Play();
		// 100 gold held, as a tutorial begun before a relaunch leaves it: step 10 gives no more.
		string output = play.Run("wait 2\ncall jUserData setGold 100\ncall jUIManager gotoScene scMain\nwait 3\nshow jDialogueManager\n" + Next + Next +
			"show jDialogueManager\ncall jMainManager clickedButton_Fishing\ncall jMainManager clickedButton_Fishery\n" + Close +
			"show popupMenuManager\ncall jUserData getFishCount 1\n" + Next + Next + Next + Next + Close + Next + Next +
			"call jMainManager clickedButton_MatTransformer\ncall TransformerItem01 clickedButton_Transform\ncall jUserData getMaterialCount 2\n" +
			Close + "show jMainManager\nshow jDialogueManager\n" + Next + "call jUserData getShownTutorial\nwait 1.5\nshow jMainManager\nshow jTutorialManager\ncall jUserData getGold");
		string[] shows = Shows(output);
		Assert.Contains("object_Button_Next", shows[1]);
		// At the fishery step the Next button is gone, so only the named button moves the tutorial
		// on.
		Assert.Contains("Tap the fishery button", shows[2]);
		Assert.DoesNotContain("object_Button_Next", shows[2]);
		Assert.Contains("object_Fishery", shows[3]);
		Assert.DoesNotContain("object_Fishing", shows[3]);
		// The 5 sardines at the fishery and the 1 material of kind 2 left after one transform are
		// the only integers printed before the next dump.
		Assert.Equal(new[] { 5, 1 }, Values(shows[3] + shows[4]));
		Assert.DoesNotContain("object_PopupMenu", shows[4]);
		Assert.DoesNotContain("FisherMan1 (playing", shows[4]);
		Assert.Contains("Have a good voyage", shows[5]);
		Assert.Contains("= True", shows[5]);
		Assert.Contains("FisherMan1 (playing Default)", shows[6]);
		Assert.Contains("no active object named jTutorialManager", shows[7]);
		Assert.Contains("= 0", shows[7]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void FishingCatchesWithinTheBaitAndFishnetLevelsUntilTheFisheryIsFull()
	{
		using var play = new Play();
		string output = play.Run(Returning + @"call jUserData setFisherManLevel 9
call jUserData setGhostShopItemValue 5 5 true
call jUserData setFishCount 5 1 false
call jUserData_Fish saveFish
call jUIManager gotoScene scMain
wait 1.5
call midCheckManager clickedButton_Close
wait 6
call jUserData getCatchCount
call jUserData getFishCount 1
call jUserData getFishCount 2
call jUserData getFishCount 3
call jUserData getMaterialCount 1
call jUserData getMaterialCount 2
call jUserData getMaterialCount 3
show object_Buttons_Side
call jUserData setMaterialCount 50 3 true
wait 3
call jUserData getCatchCount
show jMainManager");
		// v[0] is the catch count, v[1] to v[3] are the first three fish, and v[4] to v[6] are the
		// first three materials. v[7] is the catch count three seconds after 50 of material 3 are
		// added.
		int[] v = Values(output);
		// 5 sardines held and 16 catches of fish, with their materials: both fill the fishery.
		Assert.Equal(21, v[1] + v[2]);
		Assert.Equal(v[0], v[1] + v[2] + v[4] + v[5]);
		Assert.Equal(0, v[3]);
		Assert.True(v[4] + v[5] > 0);
		Assert.Equal(0, v[6]);
		// The percent shown is twice the catch count, so 25 caught would show 50%.
		Assert.Contains($"label_FisheryPercent \"{v[0] * 2}%\"", output);
		// The quest mark follows the catch: 10 sardines held.
		Assert.Contains("object_Button_Quest1\n        object_ExclamationMark", output);
		// Adding 50 of material 3 raises the count by exactly 50, so the three-second wait adds no
		// catch once the fishery is full.
		Assert.Equal(v[0] + 50, v[7]);
		Assert.Contains("Your fishery is full", output);
		Assert.Contains("object_Button_Fishery (playing Default)", output);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void GuideLinesTakeTurnsCameraShakeStopsAndPauseSavesWhatResumeReloads()
	{
		using var play = new Play();
		string[] shows = Shows(play.Run(Returning + @"call jUIManager gotoScene scMain
wait 1.5
show beginnerGuideManager
wait 10
show beginnerGuideManager
call jMainManager playCameraShake
wait 1
show camShake
wait 2
show jMainManager
call jUserData setFishCount 4 1 false
pause
call jUserData setFishCount 0 1 false
resume
call jUserData getFishCount 1
call beginnerGuideManager stopGuideMent
call jMainManager clickedButton_Skill @Skill2
show jMainManager
call jUserData setFishCount 6 1 false"));
		Assert.Contains("\"Sell your fish at the fishery to earn gold.\"", shows[1]);
		Assert.Contains("\"A full fishery stops the catch. Upgrade it to hold more.\"", shows[2]);
		Assert.Contains("camShake at (", shows[3]);
		// Two seconds later camShake is listed with no position, where during the shake it had
		// one.
		Assert.Contains("  camShake\n", shows[4]);
		// The 4 set before the pause comes back after resume, even though 0 was set while paused.
		Assert.Contains("= 4", shows[4]);
		Assert.DoesNotContain("label_GuideMent", shows[5]);
		Assert.Contains("Skill2 (playing Default)", shows[5]);
		// The skill press logs its button index to Errors.
		Assert.Contains("button index : 2", play.Errors);
		Assert.DoesNotContain("Exception", play.Errors);
		// Quitting saves the catch as well.
		Assert.Contains("= 6", play.Run("wait 2\ncall jUserData getFishCount 1"));
	}
}
