/*
 * Checks pet rewards, offline handling and potion timers with the stub servers running, since the
 * game reads its times from them. A test lets the host save its own times first, through Own or a
 * first run. It then rewrites those key files in the save folder to move a saved time back or set
 * a potion's end, and runs the host again to see the effect. Offsets are counted in Minute, 60
 * seconds in DateTime ticks.
 */
using Xunit;

public class PetTests
{
	static readonly string Main = Play.ToMain();
	/// <summary>
	/// 60 s x 10,000,000 ticks a second.
	/// </summary>
	const long Minute = 600000000L;
	/// <summary>
	/// Prints the counts of fish 1 and 2. Tests compare the sums of both counts across a wait to
	/// count catches.
	/// </summary>
	const string Fish = "call jUserData getFishCount 1\ncall jUserData getFishCount 2\n";

	static string[] Values(string output)
	{
		// Keeps the "= " result lines in print order and drops the prefix.
		return output.Split('\n').Where(l => l.StartsWith("= ")).Select(l => l.Substring(2).Trim()).ToArray();
	}

	// An ES2 key's file; times are DateTime.ToBinary(), which is the ticks for the server's times.
	static string Key(Play play, string key) { return Path.Combine(play.Env["GAME_DATA_DIR"], key); }
	/// <summary>
	/// Reads the file as a bare number, the form Save writes and the tests expect the host to
	/// store.
	/// </summary>
	static long Load(Play play, string key) { return long.Parse(File.ReadAllText(Key(play, key))); }
	static void Save(Play play, string key, long value) { File.WriteAllText(Key(play, key), value.ToString()); }

	// Owns the pets and lets them save their first time (the scene entered again with the levels).
	static void Own(Play play, params string[] pets)
	{
		// Adds one level per pet, then re-enters scMain and waits so that each pet saves its first
		// time before the test edits it.
		play.Run(Main + string.Concat(pets.Select(p => "call jPetManager addPetLevel PetType_" + p + "\n")) +
			"call jUIManager gotoScene scMain\nwait 3");
	}

	[Fact]
	public void PetsShowTheirRewardOnceDueAndATapOrSixSecondsCollectsIt()
	{
		using var play = new Play().WithServers();
		Own(play, "Dolphin", "Parrot", "RubberDuck", "Mermaid");
		// Each pet's time moves 61 minutes back, so all four rewards are due at launch.
		for (int i = 1; i <= 4; i++) Save(play, "PetData_Time" + i, Load(play, "PetData_Time" + i) - 61 * Minute);
		string[] shows = play.Run(Main + "show object_Pet1\nshow object_Pet4\ncall object_Pet1 clickedButton_Pet\n" +
			"call object_Pet2 clickedButton_Pet\nwait 6.5\ncall jUserData getMaterialCount 1\ncall jUserData getFishCount 19\n" +
			"call jUserData getBlackPearl\ncall jUserData getGold\ncall object_Pet1 clickedButton_Info\nshow object_Pet1").Split("scene: ");
		Assert.Contains("object_Pet1 (playing PetBubble)", shows[1]);
		Assert.Contains("label_Reward \"+5\"", shows[1]);
		Assert.Contains("label_Reward \"+12,000\"", shows[2]);
		// Two taps plus the 6.5-second wait collect all four rewards, printed in the order of the
		// gets: 5 of material 1, 1 fish 19, 1 black pearl and 12,000 gold.
		Assert.Equal(new[] { "5", "1", "1", "12000" }, Values(shows[2]));
		Assert.Contains("label_Info_Title \"Lv.1 Dolphin (19:5", shows[3]);
		Assert.Contains("label_Info_Desc1 \"5 shells in 20 minutes\"", shows[3]);
		// Pet4 was collected by timeout, not by a tap, and still saved a new time within the last
		// minute.
		Assert.InRange(DateTime.Now.Ticks - Load(play, "PetData_Time4"), 0, Minute);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void TheRewardComesWhenTheServerTimeSinceTheSavedOneReachesThePetsInterval()
	{
		using var play = new Play().WithServers();
		Own(play, "Dolphin", "Parrot");
		// 1170 * Minute / 60 is 1170 s, or 19.5 minutes back. Pet1's 20-minute interval is reached
		// during the 31-second wait, while Pet2's is not.
		for (int i = 1; i <= 2; i++) Save(play, "PetData_Time" + i, Load(play, "PetData_Time" + i) - 1170 * Minute / 60);
		string[] shows = play.Run(Main + "show petManager\nwait 31\nshow petManager").Split("scene: ");
		Assert.DoesNotContain("PetBubble", shows[1]);
		Assert.Contains("object_Pet1 (playing PetBubble)", shows[2]);
		Assert.DoesNotContain("object_Pet2 (playing", shows[2]);
	}

	[Fact]
	public void OfflinePetsStopAndATapOnTheInfoRetries()
	{
		using var play = new Play().WithServers();
		Own(play, "Dolphin");
		Save(play, "PetData_Time1", Load(play, "PetData_Time1") - 61 * Minute);
		// With the servers gone, every server-time request fails.
		play.StopServers();
		string[] shows = play.Run(Main + "show object_Pet1\ncall object_Pet1 clickedButton_Info\nwait 0.5\nshow dripPopupManager").Split("scene: ");
		Assert.DoesNotContain("PetBubble", shows[1]);
		Assert.Contains("label_Ment \"Cannot connect to the internet.", shows[2]);
		// Splitting and subtracting one counts the occurrences: exactly two failed requests reach
		// standard error.
		Assert.Equal(2, play.Errors.Split("www.error : C").Length - 1);
	}

	[Fact]
	public void APotionUsedShowsItsIconUntilItsServerEndTimeEvenAcrossAPause()
	{
		using var play = new Play().WithServers();
		string[] shows = play.Run(Main + "call jUserData setPosion 4 2\ncall jMainManager clickedButton_ItemBag\n" +
			"call itemBagManager clickedButton_Use 4\nwait 0.5\nshow itemBagManager").Split("scene: ");
		// Two potions held, one used, shows x1 left, and the used potion's icon appears in the
		// bag.
		Assert.Contains("label_Posion4 \"x1\"", shows[1]);
		Assert.Contains("Object_Posion_04\n      object_PosionImage", shows[1]);
		// The end is set 40 s from now, two thirds of a Minute.
		Save(play, "Posion_Item_Time4", DateTime.Now.Ticks + Minute * 2 / 3);
		// The wait while paused and the 1 s after resume leave the icon shown. The 40 s that
		// follow pass the stored end.
		shows = play.Run(Main + "call jUserData addFishCount 0 30\nshow label_FisheryPercent\npause\nwait 60\nresume\nwait 1\n" +
			"show grid_Posion\nwait 40\nshow grid_Posion").Split("scene: ");
		Assert.Contains("\"20%\"", shows[1]);
		Assert.Contains("object_PosionImage", shows[2]);
		Assert.DoesNotContain("object_PosionImage", shows[3]);
		Assert.DoesNotContain("Exception", play.Errors);
	}

	[Fact]
	public void APotionThatEndedInTheBackgroundEndsItsEffectOnResume()
	{
		using var play = new Play().WithServers();
		Directory.CreateDirectory(play.Env["GAME_DATA_DIR"]);
		// The end is 6 s away, and the real 8-second sleep during the pause lets the server clock
		// pass it.
		Save(play, "Posion_Item_Time3", DateTime.Now.Ticks + 6 * Minute / 60);
		string[] shows = play.Run(Main + "show grid_Posion\npause\n#sleep 8\nresume\nwait 1\nshow grid_Posion\n" +
			Fish + "wait 12\n" + Fish).Split("scene: ");
		Assert.Contains("Object_Posion_03\n    object_PosionImage", shows[1]);
		Assert.DoesNotContain("object_PosionImage", shows[2]);
		// One catch every 3 s again.
		int[] caught = Values(shows[2]).Select(int.Parse).ToArray();
		Assert.Equal(4, caught[2] + caught[3] - caught[0] - caught[1]);
	}

	[Fact]
	public void AnActivePotionIsExtendedFromItsEndTimeAndNoneHeldDoesNothing()
	{
		using var play = new Play().WithServers();
		// Potion 3's green effect: a catch every 2 s instead of 3.
		int[] caught = Values(play.Run(Main + "call jUserData setPosion 3 2\ncall itemBagManager clickedButton_Use 3\nwait 0.5\n" +
			Fish + "wait 12\n" + Fish)).Select(int.Parse).ToArray();
		Assert.Equal(6, caught[2] + caught[3] - caught[0] - caught[1]);
		// Rounding down to whole seconds before adding 100 minutes makes the stored end exactly
		// comparable after the extension.
		long end = DateTime.Now.Ticks / 10000000 * 10000000 + 100 * Minute;
		Save(play, "Posion_Item_Time3", end);
		string output = play.Run(Main + "call itemBagManager clickedButton_Use 3\nwait 0.5\ncall itemBagManager clickedButton_Use 3\nwait 0.5\ncall jUserData getPosionCount 3");
		// The one held potion adds 30 minutes to the stored end rather than to now. The second
		// use, with none held, leaves the end unchanged.
		Assert.Equal(end + 30 * Minute, Load(play, "Posion_Item_Time3"));
		Assert.Equal(new[] { "0" }, Values(output));
	}

	[Fact]
	public void APetLevelBoughtShowsThePetAtOnceWithItsFirstReward()
	{
		using var play = new Play().WithServers();
		// Buying a level and calling refeshPet shows the pet without re-entering the scene.
		string[] shows = play.Run(Main + "call jPetManager addPetLevel PetType_Dolphin\ncall petManager refeshPet\nshow object_Pet1\n" +
			"wait 6.5\ncall jUserData getMaterialCount 1").Split("scene: ");
		Assert.Contains("object_Pet1 (playing PetBubble)\n  sprite_PetImage", shows[1]);
		Assert.Equal(new[] { "5" }, Values(shows[1]));
		// The first reward also saved the pet's time file.
		Assert.True(File.Exists(Key(play, "PetData_Time1")));
	}
}
