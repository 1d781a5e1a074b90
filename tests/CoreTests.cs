/*
 * Checks the intro, the start screen's language and two timed pop-ups by running scripts of wait,
 * show and call lines through a Play and reading the text it returns. Shows cuts that text at each
 * "scene: ", so element 1 holds the first dump and element 0 holds whatever came before it.
 */
using Xunit;

public class CoreTests
{
	static string[] Shows(string output) { return output.Split("scene: "); }

	[Fact]
	public void FirstLaunchPlaysTheIntroUntilItEndsAndALaterLaunchGoesStraightToTheStart()
	{
		using var play = new Play();
		// shows[1] comes 2 s in, with the intro playing; shows[2] comes one second after endIntro,
		// on the closing animation; shows[3] comes 1.3 s later, on the start scene.
		string[] shows = Shows(play.Run("wait 2\nshow\ncall jIntroManager endIntro\nwait 1\nshow\nwait 1.3\nshow"));
		Assert.StartsWith("scIntro", shows[1]);
		Assert.Contains("audio_Bgm (played Intro_Main)", shows[1]);
		Assert.Contains("object_Intro (playing Default)", shows[1]);
		Assert.Contains("object_Intro (playing CloseIntro)", shows[2]);
		Assert.StartsWith("scStart", shows[3]);

		// A second run on the same Play already opens on the start scene at 2 s.
		Assert.StartsWith("scStart", Shows(play.Run("wait 2\nshow"))[1]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Theory]
	[InlineData("Japanese", "True", "btn_main1_ja", "at (-64, 41)")]
	[InlineData("English", "False", "btn_main1_en", "at (-122, 32)")]
	public void TheStartSceneFollowsTheDeviceLanguage(string language, string japanese, string sprite, string padak)
	{
		using var play = new Play(language);
		string output = play.Run("wait 2\ncall jIntroManager endIntro\nwait 2.3\ncall jStartManager clickedButton_Guest\nwait 0.1\n" +
			"call input_Name set_value Kai\ncall jStartManager clickedButton_Name\ncall jUIManager isJapanese\nshow");
		// The isJapanese result prints as "= True" or "= False", the strings the theory passes in.
		Assert.Contains("= " + japanese, output);
		Assert.Contains("jStartButton [" + sprite + "]", output);
		Assert.Contains("jStartPadak " + padak, output);
	}

	[Fact]
	public void DialogueButtonAppearsAfterItsDelayAndCallsItsCallback()
	{
		using var play = new Play();
		string[] shows = Shows(play.Run(@"wait 2
call jUIManager gotoScene scMain
wait 3
call jMainManager firstResetDialogue
wait 0.9
show jDialogueManager
wait 0.1
show jDialogueManager
call jDialogueManager clickedButton_Next
show jDialogueManager
show label_Gold"));
		Assert.Contains("label_Name \"Squid Captain\"", shows[1]);
		Assert.DoesNotContain("object_Button_Next", shows[1]);
		// The Next button is missing 0.9 s after the dialogue starts and present at 1.0 s, which
		// pins its delay between the two.
		Assert.Contains("object_Button_Next", shows[2]);
		Assert.Contains("label_Button2 \"Yes\"", shows[3]);
		Assert.Contains("\"100,000\"", shows[4]);
	}

	[Fact]
	public void DripPopupHidesAfterItsDuration()
	{
		using var play = new Play();
		string[] shows = Shows(play.Run(@"wait 2
call jUIManager gotoScene scMain
wait 3
call dripPopupManager showDripPopup Full FaceType_Angry DurationType_Short
wait 1.9
show dripPopupManager
wait 0.1
show dripPopupManager"));
		Assert.Contains("label_Ment \"Full\"", shows[1]);
		Assert.DoesNotContain("object_DripPopup", shows[2]);
	}
}
