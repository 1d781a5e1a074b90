/*
 * Drives the game through scripted Play runs and checks the start scene: sign-in, cloud save and
 * load, guest linking, backup and restore, the letter box, and the return from the main scene.
 * Each script is a set of newline-separated wait, call and show commands. Run returns text in
 * which each show begins with "scene: " and each returned value is a line starting "= "; Errors
 * holds the log. Appending to the GAME_DATA_DIR entry in Env between runs gives an empty device
 * folder, while records uploaded in earlier runs stay reachable, so one Play can act as several
 * devices.
 */
using Xunit;

public class StartSceneTests
{
	/// <summary>
	/// Waits for the logo and base scenes, then jumps to scStart and gives it 0.2 seconds to
	/// settle; scripts for a first launch begin with it.
	/// </summary>
	const string ToStart = "wait 2\ncall jUIManager gotoScene scStart\nwait 0.2\n";

	/// <summary>
	/// Taps one login button, waits 0.1 seconds for the sign-in, types the name and confirms it.
	/// ANamelessRecordAsksTheNameAndSavesIt depends on the exact "call input" text to slip a show
	/// in before the name is typed.
	/// </summary>
	static string SignIn(string type, string name) =>
		$"call jStartManager clickedButton_{type}\nwait 0.1\n" + Set("Name", name) + "call jStartManager clickedButton_Name\n";

	static string Set(string input, string value) => $"call input_{input} set_value {value}\n";

	/// <summary>
	/// Element 0 is whatever comes before the first show, so shows[1] is the first shown scene.
	/// </summary>
	static string[] Shows(string output) => output.Split("scene: ");

	/// <summary>
	/// Turns a comma list into one jUserData call per item: "setGold 777,setLevel 5" becomes "call
	/// jUserData setGold 777\ncall jUserData setLevel 5\n". Arguments therefore cannot contain
	/// commas.
	/// </summary>
	static string U(string calls) => string.Concat(calls.Split(',').Select(c => $"call jUserData {c}\n"));

	/// <summary>
	/// The second column is the user id the Errors log must report for each login type, spelled as
	/// the log writes it.
	/// </summary>
	[Theory]
	[InlineData("GPG", "Type_GPGplayer1")]
	[InlineData("GameCenter", "Type_GameCenterplayer1")]
	[InlineData("Facebook", "Type_FaceBookplayer1")]
	[InlineData("Guest", "Type_Guest")]
	public void SignInThenNameThenLaterByItself(string type, string userId)
	{
		using var play = new Play();
		// The three shows come before any tap, after confirming an empty name, and after
		// confirming "Kai". The final setGold 500 is what the later launch must find.
		string[] shows = Shows(play.Run(ToStart + $"show jStartManager\ncall jStartManager clickedButton_{type}\nwait 0.1\n" +
			"call jStartManager clickedButton_Name\nshow jStartManager\ncall input_Name set_value Kai\ncall jStartManager clickedButton_Name\nshow jStartManager\ncall jUserData setGold 500"));
		Assert.Contains("Button_" + type, shows[1]);
		// Confirming with no name typed keeps the name input open and empty, with neither login
		// buttons nor the start button.
		Assert.Contains("input_Name <>", shows[2]);
		Assert.DoesNotContain("object_LoginButtons", shows[2]);
		Assert.DoesNotContain("jStartButton", shows[2]);
		Assert.Contains("jStartButton", shows[3]);
		Assert.Contains("userID : " + userId, play.Errors);

		// The next launch is signed in from the device's data: it keeps the progress, loads nothing.
		string later = play.Run("wait 2\nshow jStartManager\ncall jUserData getGold");
		Assert.Contains("jStartButton", later);
		// Only a guest still shows the single object_LoginButton after the relaunch; the trailing
		// newline keeps object_LoginButtons from matching.
		Assert.Equal(type == "Guest", later.Contains("object_LoginButton\n"));
		Assert.Contains("= 500", later);
		Assert.DoesNotContain("userID", play.Errors);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void SavedDataComesBackOnAFreshDevice()
	{
		using var play = new Play();
		// Puts a used-coupon list in the first device's folder so it can be uploaded with the
		// rest.
		File.WriteAllText(Path.Combine(Directory.CreateDirectory(play.Env["GAME_DATA_DIR"]).FullName, "CouponQuiz_Used"), "[\"Q1\"]");
		// The three jParseManager calls push user, fish and material data after the values are
		// set; without them the second device would have nothing to load.
		play.Run(ToStart + SignIn("GPG", "Gee") + U("setGold 777,setFishCount 7 3 false,setMaterialCount 4 2 false,setMastersItemLevel 2 3,setMastersItemValue 9 3,setLevel 5") +
			"call jParseManager setUserData\ncall jParseManager setFishData\ncall jParseManager setMaterialData");
		play.Env["GAME_DATA_DIR"] += "2";
		// Values arrive in call order: name, gold, fish 3, material 2, the masters item level and
		// value for 3, level, then the used coupons.
		Assert.Contains("= Gee\n= 777\n= 7\n= 4\n= 2\n= 9\n= 5\n= Q1\n", play.Run(ToStart + "call jStartManager clickedButton_GPG\nwait 0.1\n" +
			U("getName,getGold,getFishCount 3,getMaterialCount 2,getMastersItemLevel 3,getMastersItemValue 3,getLevel") + "call jCouponQuizManager getUsedCouponQuiz"));
		// A load reaches no island: the achievement counts nothing.
		Assert.False(File.Exists(Path.Combine(play.Env["GAME_DATA_DIR"], "Achievement_Count")));
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void ACorruptRecordFailsTheLoadAndAsksNoName()
	{
		using var play = new Play();
		// A lone "{" under cloud/UserData is a record that cannot be parsed.
		Directory.CreateDirectory(Path.Combine(play.Dir, "cloud", "UserData"));
		File.WriteAllText(Path.Combine(play.Dir, "cloud", "UserData", "x.json"), "{");
		string output = play.Run(ToStart + "call jStartManager clickedButton_GPG\nwait 0.1\nshow jStartManager");
		Assert.Contains("Button_GPG", output);
		// With the load failed, the login buttons stay and the name prompt never opens.
		Assert.DoesNotContain("object_Name", output);
	}

	[Theory]
	[InlineData("player1", "clickedButton_Cancel", "Gee\n= 777\n= 0")]	// Load
	[InlineData("player1", "clickedButton_Ok", "Kai\n= 5\n= 3")]	// Overwrite
	[InlineData("newbie", "", "Kai\n= 5\n= 3")]	// no data yet
	public void AGuestLinksToAnAccount(string id, string tap, string values)
	{
		using var play = new Play();
		// Kept so the guest runs in the original folder while the GPG account is made in a
		// separate one.
		string guest = play.Env["GAME_DATA_DIR"];
		play.Env["GAME_DATA_DIR"] += "Gpg";
		play.Run(ToStart + SignIn("GPG", "Gee") + "call jUserData setGold 777\ncall jParseManager setUserData");
		play.Env["GAME_DATA_DIR"] = guest;
		play.Run(ToStart + SignIn("Guest", "Kai") + "call jUserData setGold 5\ncall jUserData setFishCount 3 1 false\ncall jUserData_Fish saveFish\ncall jParseManager setUserData");
		// Sets the id the native sign-in returns; "player1" matches the GPG account saved above,
		// and "newbie" matches nothing.
		play.Env["GAME_PLAYER_ID"] = id;
		string[] shows = Shows(play.Run("wait 2\nshow object_Buttons\ncall jStartManager clickedButton_Link\ncall jLoginManager clickedButton_Native\n" +
			$"wait 0.2\nshow object_Popup\ncall jSimplePopupManager {tap}\nwait 0.2\nshow object_Buttons"));
		Assert.Contains("object_LoginButton\n", shows[1]);
		// The Overwrite popup appears only when the linked account already has cloud data.
		Assert.Equal(id == "player1", shows[2].Contains("label_Ok \"Overwrite\""));
		// After linking, the guest-only login button is gone.
		Assert.DoesNotContain("object_LoginButton\n", shows[3]);
		// The linked account as a fresh device loads it from the cloud, with the guest's saved fish after an upload.
		play.Env["GAME_DATA_DIR"] += "New";
		Assert.Contains("= " + values, play.Run(ToStart + "call jStartManager clickedButton_GPG\nwait 0.1\n" + U("getName,getGold,getFishCount 1")));
		// The log names the account that signed in, for example Type_GPGplayer1.
		Assert.Contains("userID : Type_GPG" + id, play.Errors);
	}

	[Fact]
	public void ANamelessRecordAsksTheNameAndSavesIt()
	{
		using var play = new Play();
		// Signs in and uploads without ever confirming a name, which leaves a nameless cloud
		// record.
		play.Run(ToStart + "call jStartManager clickedButton_GPG\nwait 0.1\ncall jParseManager setUserData");
		play.Env["GAME_DATA_DIR"] += "2";
		// The inserted show runs before the name is typed, so an open prompt proves the load asked
		// for a name.
		Assert.Contains("object_Name", play.Run(ToStart + SignIn("GPG", "Kai").Replace("call input", "show jStartManager\ncall input")));
		play.Env["GAME_DATA_DIR"] += "3";
		// A third device reading Kai shows that the name typed on the second device reached the
		// cloud.
		Assert.Contains("= Kai", play.Run(ToStart + "call jStartManager clickedButton_GPG\nwait 0.1\ncall jUserData getName"));
	}

	[Fact]
	public void RegisterBackUpLogOutRestore()
	{
		// WithServers starts the servers that backup and restore reach; StopServers near the end
		// removes them for the offline case.
		using var play = new Play().WithServers();
		const string reg = "call jDataBackupManager clickedButton_Reg\n";
		// The coupon and achievement files are written before the first run so the backup has them
		// to carry.
		File.WriteAllText(Path.Combine(Directory.CreateDirectory(play.Env["GAME_DATA_DIR"]).FullName, "CouponQuiz_Used"), "[\"Q1\"]");
		File.WriteAllText(Path.Combine(play.Env["GAME_DATA_DIR"], "Achievement_Count"), "[0,4,0]");
		play.Run(ToStart + SignIn("Guest", "Kai") + U("setGold 777,setFishCount 7 3 false,setMastersItemValue 9 3,setLevel 5,setDistance 5.5,setGhostShopItemValue 50 3 false") + "call jUserData_Fish saveFish");
		// Backed up after a relaunch: the saved fish and 4 islands go with it.
		string[] shows = Shows(play.Run("wait 2\ncall jStartManager clickedButton_Backup\n" + Set("Reg_Id", "kai@sea.jp") + Set("Reg_Pw1", "pw") + Set("Reg_Pw2", "px") + reg +
			"show object_Popup\n" + Set("Reg_Id", "kai") + Set("Reg_Pw2", "pw") + reg + "show object_Popup\n" + Set("Reg_Id", "kai@sea.jp") + reg + @"wait 0.6
call jDataBackupManager clickedButton_Backup
wait 0.3
show object_Backup
call jDataBackupManager clickedButton_Logout
call jSimplePopupManager clickedButton_Ok
wait 0.3
show jStartManager
call jDataBackupManager showDataBackup
" + reg + "wait 0.3\nshow object_Popup"));
		// The five shows are: mismatched passwords, an id that is not an email, the backup screen
		// with its last time, the signed-out start scene, and the same id registered again.
		Assert.Contains("패스워드가 일치하지 않습니다.", shows[1]);
		Assert.Contains("아이디는 이메일 형식으로 입력해주세요.", shows[2]);
		// LastTime begins with a yyyy-MM-dd date, which proves the backup ran.
		Assert.Matches("LastTime \"\\d{4}-\\d\\d-\\d\\d ", shows[3]);
		// Logging out returns to the start scene with the guest login button back and no
		// object_Buttons.
		Assert.Contains("Button_Guest", shows[4]);
		Assert.DoesNotContain("object_Buttons", shows[4]);
		Assert.Contains("이미 사용 중인 아이디입니다.", shows[5]);

		// A fresh folder stands for a new device that has only the backup to go on.
		play.Env["GAME_DATA_DIR"] += "2";
		string restore = Set("Restore_Id", "kai@sea.jp") + "call jDataBackupManager clickedButton_Restore\nwait 0.3\n";
		shows = Shows(play.Run(ToStart + "call jStartManager clickedButton_Restore\n" + Set("Restore_Pw", "px") + restore + "show object_Popup\n" +
			Set("Restore_Pw", "pw") + restore + "show jStartManager\n" + U("getName,getGold,getFishCount 3,getMastersItemValue 3") +
			"call jStartManager clickedButton_Start\nwait 3\ncall jMainManager eventPlay\ncall jMainManager showTreasure\ncall jTreasureManager clickedButton_Open\ncall jUserData getGold"));
		// Show one follows the wrong password "px"; show two covers the good restore through the
		// opened treasure.
		Assert.Contains("비밀번호가 틀렸습니다.", shows[1]);
		Assert.Contains("jStartButton", shows[2]);
		Assert.Contains("= Kai\n= 777\n= 7\n= 9\n", shows[2]);
		// The restored vault (item 3, +50%) counts at once: 777 + 1,500 x 1.5.
		Assert.Contains("= 3027", shows[2]);
		// Achievements (4 islands) and the used coupons come back too.
		Assert.Equal("[0,4,0]", File.ReadAllText(Path.Combine(play.Env["GAME_DATA_DIR"], "Achievement_Count")));
		Assert.Equal("[\"Q1\"]", File.ReadAllText(Path.Combine(play.Env["GAME_DATA_DIR"], "CouponQuiz_Used")));
		Assert.DoesNotContain("Exception", play.Errors);

		// An account with no backup: the restore fails and leaves the device signed out, free to try again.
		string restored = play.Env["GAME_DATA_DIR"];
		play.Env["GAME_DATA_DIR"] += "3";
		play.Run(ToStart + "call jStartManager clickedButton_Backup\n" + Set("Reg_Id", "new@sea.jp") + Set("Reg_Pw1", "pw") + Set("Reg_Pw2", "pw") + reg + "wait 0.3");
		play.Env["GAME_DATA_DIR"] += "4";
		// Restoring an account that has no backup leaves getLoginState at False.
		Assert.Contains("= False", play.Run(ToStart + "call jStartManager clickedButton_Restore\n" + Set("Restore_Pw", "pw") +
			restore.Replace("kai@", "new@") + "call jDataBackupManager getLoginState"));

		// Back on the restored device with the servers stopped, a backup attempt reports that
		// there is no internet connection.
		play.Env["GAME_DATA_DIR"] = restored;
		play.StopServers();
		Assert.Contains("인터넷에 연결할 수 없습니다.", play.Run("wait 2\ncall jStartManager clickedButton_Backup\n" +
			"call jDataBackupManager clickedButton_Backup\nwait 0.3\nshow object_Popup"));
	}

	[Fact]
	public void LetterBox()
	{
		using var play = new Play();
		// setPuzzle 4 lists the prologue and letters one to four. The later setPuzzle 51 and the
		// onInitializeItem calls with negative indexes relabel items 1 to 5 as letters 11, 12, 13,
		// 21 and 51.
		string[] shows = Shows(play.Run(ToStart + SignIn("Guest", "Kai") + @"call jUserData setPuzzle 4
call jStartManager clickedButton_Letters
show wrapContent_List
call jLetterManager clickedButton_Letter @LetterItem3
show object_Story
call jLetterManager clickedButton_HideBox
wait 0.1
call jUserData setPuzzle 51
call jStartManager clickedButton_Letters
wait 0.1
" + string.Concat(new[] { 11, 12, 13, 21, 51 }.Select((n, i) => $"call jLetterManager onInitializeItem @LetterItem{i + 1} 0 -{n}\n")) + @"show wrapContent_List
call jLetterManager onInitializeItem @LetterItem1 0 0
call jLetterManager clickedButton_Letter @LetterItem1
wait 0.3
show"));
		foreach (string title in new[] { "Prologue", "1st Letter", "2nd Letter", "3rd Letter", "4th Letter" })
			Assert.Contains($"\"{title}\"", shows[1]);
		// With four pieces the list stops at five items.
		Assert.DoesNotContain("LetterItem6", shows[1]);
		Assert.Contains("label_Story \"The Eastern Sea is gentle.", shows[2]);
		// Index 51 is shown as the Last Letter.
		foreach (string title in new[] { "11th", "12th", "13th", "21st", "Last", "9th" })
			Assert.Contains($"\"{title} Letter\"", shows[3]);
		// Opening item 1 after it is set to index 0 moves the game to scIntro.
		Assert.StartsWith("scIntro", shows[4]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void StartToMainAndBackPopupSavesAndReturns()
	{
		using var play = new Play();
		// The tutorial flag is set before Start, and the 3.5-second wait gives the main scene time
		// to load.
		string[] shows = Shows(play.Run(ToStart + SignIn("GPG", "Gee") + @"call jUserData setShownTutorial true
call jStartManager clickedButton_Start
wait 3.5
call jUserData setGold 4242
call jMainManager clickedButton_Back
show backButtonPopupManager
call backButtonPopupManager ClickedButton_O
wait 1.2
show jStartManager
call jUserData getGold"));
		Assert.StartsWith("scMain", shows[1]);
		// The back button opens a popup in the main scene.
		Assert.Contains("object_Popup", shows[1]);
		Assert.StartsWith("scStart", shows[2]);
		// The start scene is signed in again: it holds what the O saved.
		Assert.Contains("jStartButton", shows[2]);
		// The value 4242 was set in the main scene, so finding it here shows the game saved before
		// going back.
		Assert.Contains("= 4242", shows[2]);
	}
}
