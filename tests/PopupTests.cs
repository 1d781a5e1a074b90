/*
 * Checks jSimplePopupManager's two kinds of popup from the start scene: a one-button popup that
 * closes on a timer, and a two-button select popup that waits for a tap. ToStart takes a new
 * player through the intro to scStart, where the data backup screen raises both popups.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PopupTests
{
	// A new player's first launch: the intro, then its end leads to scStart.
	const string ToStart = "wait 2\ncall jIntroManager endIntro\nwait 2.3\n";

	[Fact]
	public void NormalPopupShowsOneButtonAndClosesItselfAfterItsDuration()
	{
		using var play = new Play();
		// The two password fields differ, so registration raises the one-button popup. It is still
		// up at 1.9 s and gone at 2.0 s.
		string[] shows = play.Run(ToStart + @"
call jDataBackupManager showDataBackup
call input_Reg_Id set_value a@b.c
call input_Reg_Pw1 set_value secret1
call input_Reg_Pw2 set_value secret2
call jDataBackupManager clickedButton_Reg
wait 1.9
show jSimplePopupManager
wait 0.1
show jSimplePopupManager").Split("scene: ");
		Assert.Contains("label_Ment \"패스워드가 일치하지 않습니다.\"", shows[1]);
		Assert.Contains("label_Ok \"OK\"", shows[1]);
		Assert.DoesNotContain("label_Cancel", shows[1]);
		Assert.DoesNotContain("object_Popup", shows[2]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void SelectPopupStaysUntilTappedAndEachButtonCallsItsOwnCallback()
	{
		using var play = new Play();
		string[] shows = play.Run(ToStart + @"
call jDataBackupManager setLoginState true
call jDataBackupManager clickedButton_Logout
wait 3
show jSimplePopupManager
call jSimplePopupManager clickedButton_Cancel
wait 1
show jSimplePopupManager
call jDataBackupManager clickedButton_Logout
call jSimplePopupManager clickedButton_Ok
wait 0.2
show jSimplePopupManager").Split("scene: ");
		Assert.Contains("label_Ment \"로그아웃 시 일부 데이터가 손실될 수 있습니다.", shows[1]);
		Assert.Contains("label_Ok \"OK\"", shows[1]);
		Assert.Contains("label_Cancel \"Cancel\"", shows[1]);
		Assert.DoesNotContain("object_Popup", shows[2]);
		// OK asked the backup server (closed here) and got the no-connection popup; Cancel asked nothing.
		Assert.Contains("label_Ment \"인터넷에 연결할 수 없습니다.", shows[3]);
		Assert.Single(Regex.Matches(play.Errors, "www.error"));
		Assert.DoesNotContain("Exception", play.Errors);
	}
}
