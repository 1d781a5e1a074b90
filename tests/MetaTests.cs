/*
 * Checks the main scene's shops, popups, achievements, quests, mid-check chains, coupons and
 * ranking by scripting the host. Run appends standard error as an extra split part, fails on any
 * exception, and can reuse a given Play so that several runs share one save folder. ToMain can
 * replace the final mid-check close with another command, which lets a test look at that popup.
 * Still sets the boat speed to 0 and cancels the main manager's random sea-event invoke before
 * long waits.
 */
using Xunit;

public class MetaTests
{
	/// <summary>
	/// Play.ToMain always ends with this close command, so the Replace swaps it for after.
	/// MidCheckGates passes a show instead, which keeps the free-charge popup on screen.
	/// </summary>
	static string ToMain(string before = "", string after = "call midCheckManager clickedButton_Close\n") =>
		Play.ToMain(before).Replace("call midCheckManager clickedButton_Close\n", after);
	// No island or sea event takes the screen.
	const string Still = "call jUserData setFishBoatSpeed 0\ncall jMainManager CancelInvoke showSeaEvent_Rand\n";
	/// <summary>
	/// Marks special fishermen 1, 2 and 3 as owned. MidCheckGates uses this to check that no
	/// fisherman mid-check appears.
	/// </summary>
	const string AllFishermen = "call jUserData setSpecialFisherman_New 1\ncall jUserData setSpecialFisherman_New 2\ncall jUserData setSpecialFisherman_New 3\n";

	/// <summary>
	/// Each part must appear somewhere in text, in any order.
	/// </summary>
	static void Has(string text, params string[] parts) { foreach (string p in parts) Assert.Contains(p, text); }

	// The shows, then standard error.
	static string[] Run(string script, Play play = null)
	{
		using Play own = play == null ? new Play() : null;
		// When no Play is passed, own is created here and disposed when Run returns. A passed Play
		// stays alive for the caller's next run.
		play ??= own;
		// Because "scene: " is joined to standard error, the last element is always stderr and
		// s[^2] the last show.
		string[] shows = (play.Run(script) + "scene: " + play.Errors).Split("scene: ");
		Assert.DoesNotContain("Exception", play.Errors);
		return shows;
	}

	[Fact]
	public void TopButtonPanels()
	{
		string[] s = Run(ToMain() + @"call jMainManager clickedButton_Gold
show Event5
call Item_Gold3 clickedButton_Purchase
call jMainManager clickedButton_Jewel
show jEventManager
call jMainManager clickedButton_Premium
show jEventManager
call jMainManager clickedButton_SpecialChar
show jEventManager
call jEventManager hideEvent
show");
		// The dearest fish at bait 1 is 15: x100, x500 +10%, x2000 +20%.
		Assert.Matches("\"1,500\"[^E]*\"8,250\"[^E]*\"36,000\"", s[1]);
		// s[2] to s[4] are the event manager after the jewel, premium and special-character
		// buttons. The panels are matched in their joined text.
		Has(s[2] + s[3] + s[4], "Event6\n    Item_Jewel1", "item_SpecialBox\n    Button_Pet1 \"Lv.1 50 jewels\"", "Event2\n    item_SpecialOffer");
		// After hideEvent, the whole-scene show has no Event child at the top level.
		Assert.DoesNotContain("\n  Event", s[5]);
		// s[6] is standard error, where the gold pack purchase is logged as unpaid. Gold stays 0.
		Has(s[5] + s[6], "label_Gold \"0\"", "Billing: bf_gold_3 unpaid");
	}

	[Fact]
	public void ItemShop()
	{
		string[] s = Run(ToMain("call jUserData setJewel 15\n") + @"call jMainManager clickedButton_ItemShop
call jEventManager clickedButton_Posion @Button_Posion2
call jEventManager clickedButton_Posion @Button_Posion2
call jUserData getPosionCount 2
show");
		// 15 jewels buy one potion 2 at 10. The second tap lacks, leaving count 1 and 5 jewels.
		Has(s[0] + s[1], "= 1", "Button_Posion2 \"10 jewels\"", "label_Jewel \"5\"", "(played lack)");
	}

	[Fact]
	public void PremiumBoxPets()
	{
		string[] s = Run(ToMain("call jUserData setJewel 60\n") + AllFishermen + @"call jPetManager setPetLevel 1 PetType_Parrot
call jPetManager setPetLevel 1 PetType_RubberDuck
call jPetManager setPetLevel 2 PetType_Mermaid
call jMainManager clickedButton_Premium
show object_Button_PremiumBox
call jEventManager clickedButton_Pet @Button_Pet1
call jEventManager clickedButton_Pet @Button_Pet1
call jPetManager getPetLevel PetType_Dolphin
show");
		// The first Pet1 tap pays 50 of the 60 jewels and brings the dolphin to level 1. The
		// button then asks 100 for level 2, which the 10 left cannot pay.
		Has(s[1] + s[2], "object_Button_PremiumBox\n= 1", "Button_Pet1 \"Lv.2 100 jewels\"", "label_Jewel \"10\"", "(played lack)");
		// In the final whole-scene dump, neither the premium box button nor its special box item
		// is present.
		Assert.DoesNotMatch("object_Button_PremiumBox|item_SpecialBox", s[2]);
	}

	[Fact]
	public void PremiumPopupOnceALaunch()
	{
		// Item 2 is never shown: an object whose name ends in the slot stands in for its button.
		string[] s = Run(ToMain() + Still + @"wait 300
call premiumPopupManager clickedButton_PurchaseItem1
call premiumPopupManager clickedButton_PurchaseItem2 @object_PremiumItem1
wait 0.9
show premiumPopupManager
wait 0.1
show premiumPopupManager
call jUIManager gotoScene scMain
wait 3
" + Still + "wait 300\nshow premiumPopupManager");
		// The popup is still up 0.9 s after the taps (s[1]). s[4] is standard error, which holds
		// both unpaid purchases.
		Has(s[1] + s[4], "object_PremiumPopup\n    object_PremiumItem1", "bf_spm_30000 unpaid", "bf_spm_1 unpaid");
		// The popup is gone 0.1 s later (s[2]) and does not return after re-entering scMain and
		// waiting another 300 s (s[3]).
		Assert.DoesNotContain("object_PremiumPopup", s[2] + s[3]);
	}

	[Theory]
	[InlineData("wait 290\ncall jDialogueManager showDialogue a b false\nwait 20\nshow premiumPopupManager\ncall jDialogueManager hideDialogue\nwait 290", true)]
	[InlineData("call jMainManager eventPlay\nwait 301\ncall jMainManager eventEnd\nwait 300", false)]
	[InlineData("call jUserData setSpecialFisherman_New 2\nwait 301", false)]
	public void PremiumPopupGates(string steps, bool shown)
	{
		// s[^2] is the final show and s[^1] is standard error.
		string[] s = Run(ToMain() + Still + steps + "\nshow premiumPopupManager");
		Assert.Equal(shown, s[^2].Contains("object_PremiumPopup"));
		// In the first row the only middle part is the show taken while the dialogue is open,
		// which must not have the popup. The other rows have no middle show, so an empty string is
		// checked.
		Assert.DoesNotContain("object_PremiumPopup", s[1..^2].FirstOrDefault() ?? "");
	}

	[Fact]
	public void AchievementTable()
	{
		using var play = new Play();
		// The first run stores a reset count and level 6 in the shared save folder, which the
		// later runs load.
		Run(ToMain() + "call jUserData addResetCount\ncall jUserData setLevel 6\nwait 6", play);
		string table = "call jUIManager gotoScene scMain\nwait 3\ncall jMainManager clickedButton_Achievement\nshow jAchievementManager";
		string[] s = Run("wait 2\ncall jParseManager login Type_Guest\n" + table, play);
		// A guest login fills the table with counts and tiers.
		Has(s[1], "Fish caught: 2 / Tier 0", "Islands reached: 5 / Tier 1", "Voyages: 1 / Tier 1");
		s = Run("wait 2\ncall jParseManager login Type_GPG\n" + table, play);
		// After the GPG login, the table dump holds no labels at all.
		Assert.DoesNotContain("label_", s[1]);
	}

	[Fact]
	public void Quests()
	{
		// At boat level 5, the left buttons are shown before any quest is opened. Ten sardines are
		// then set as held.
		string[] s = Run(ToMain("call jUserData setFishBoatLevel 5\n") + @"show object_Button_Left
call jUserData setFishCount 10 1 true
call jMainManager clickedButton_Quest1
show
call jQuestManager clickedButton_Complete
call jMainManager clickedButton_Quest2
call jQuestManager clickedButton_Complete
show
call jMainManager clickedButton_Quest1
show jQuestManager");
		// Quest1 and Quest2 both carry question marks, and no Quest3 button exists.
		Assert.Matches(@"Quest2\s+object_QuestionMark\s+object_Button_Quest1\s+object_QuestionMark", s[1]);
		Assert.DoesNotContain("Quest3", s[1]);
		// With 10 sardines held, Quest1's details show its order and the button's mark becomes an
		// exclamation mark.
		Has(s[2], "Sardine Order", "Bring 10 Sardines.", "The market is", "Quest1\n        object_ExclamationMark");
		// Quest 2 was seen, its fish aren't held: no mark, lack.
		Has(s[3] + s[4], "Quest2\n      object_Button_Quest1\n        object_QuestionMark", "label_Gold \"200\"", "(played lack)", "\"Mackerel Order\"");
	}

	[Fact]
	public void Encyclopedia()
	{
		string[] s = Run(ToMain() + @"call jUserData setFishCount 3 2 true
call jMainManager clickedButton_Encyclopedia
show jCommonManager
call jCommonManager hideEncyclopedia
wait 0.1
call jCommonManager hideEncyclopedia
show jCommonManager");
		// Only species 2 is held, so entry 1 stays hidden and entry 2 shows its name and value.
		Assert.Contains("transform_Parent\n    Object_Encyclopedia(Clone)\n      label_List \"1. ???\\n2. Mackerel 15\\n3.", s[1]);
		// Two hideEncyclopedia calls 0.1 s apart leave no encyclopedia clone under jCommonManager.
		Assert.DoesNotContain("Object_Encyclopedia", s[2]);
	}

	[Fact]
	public void MidCheckGates()
	{
		// ToMain keeps the free-charge mid-check open and shows jMainManager in its place. The
		// script then steps through the free-charge, ghost shop and fisherman mid-checks.
		string[] s = Run(ToMain("call jUserData setFishBoatLevel 8\n", "show jMainManager\n") + @"call midCheckManager clickedButton_FreeCharge
call jTimeEventManager checkTimeEvent
show midCheckManager
call midCheckManager clickedButton_GhostShop
call jTimeEventManager checkTimeEvent
call jUserData setResetCount 2
call midCheckManager showMidCheck MidCheckType_FreeCharge
" + AllFishermen + "call midCheckManager showMidCheck MidCheckType_Fisherman 6\nshow");
		// s[1] is the free-charge mid-check, and s[2] is the ghost shop mid-check that follows it.
		Has(s[1] + s[2], "object_MidCheck\n      object_FreeCharge", "object_MidCheck\n    object_GhostShop");
		// While the mid-check is up, the main manager's dump has no side buttons.
		Assert.DoesNotContain("object_Buttons_Side", s[1]);
		// No free charge on a third voyage, no fisherman once all are owned.
		Assert.DoesNotMatch("object_MidCheck|master", s[3]);
	}

	[Theory]
	[InlineData(6, 1)]
	[InlineData(8, 2)]
	[InlineData(10, 3)]
	public void FishermanChain(int level, int steps)
	{
		// Boat levels 6, 8 and 10 lead to dialogue chains needing 1, 2 and 3 Next taps before the
		// choice. The second button of that choice picks the fisherman up.
		string[] s = Run(ToMain() + $"call midCheckManager showMidCheck MidCheckType_Fisherman {level}\n"
			+ string.Concat(Enumerable.Repeat("call jDialogueManager clickedButton_Next\n", steps))
			+ "show jDialogueManager\ncall jDialogueManager clickedButton_2\nshow midCheckManager\ncall midCheckManager clickedButton_Fisherman\nshow");
		Has(s[1] + s[2], "label_Button2 \"Pick him up\"", "object_MidCheck\n    object_Fisherman");
		// After pickup, the whole scene has the side buttons again, with Event2 somewhere after
		// them, and no mid-check.
		Assert.Matches("object_Buttons_Side[^$]*Event2", s[3]);
		Assert.DoesNotContain("object_MidCheck", s[3]);
	}

	[Fact]
	public void CouponsAndRanking()
	{
		using var play = new Play();
		// The save folder is created before the host runs, so the used-coupon key can be seeded as
		// a JSON array.
		string save = Directory.CreateDirectory(play.Env["GAME_DATA_DIR"]).FullName;
		File.WriteAllText(Path.Combine(save, "CouponQuiz_Used"), "[\"Q1\",\"C2\"]");
		string[] s = Run(ToMain() + @"call jCouponQuizManager getUsedCouponQuiz
call RankingItem1 setItem 2 1 Kim 900
call RankingItem4 setItem 2 4 Lee 50
call RankingItem5 setItem 2 5 Park 10
show jRankingManager", play);
		// Only RankingItem1's score is followed by a medal. RankingItem4's score is followed
		// directly by RankingItem5.
		Has(s[0] + s[1], "= Q1, C2", "[rank_tab2_list]", "\"900\"\n    object_Medal", "[rank_list1]", "\"50\"\n  RankingItem5", "[rank_list2]");
	}
}
