// The main scene's part for the event panels, quests, achievements, the encyclopedia, the ranking
// rows and the mid-check and premium popups.
using UnityEngine;

public static partial class Scenes
{
	static void MetaPrefabs()
	{
		Engine.RegisterPrefab("CommonScene/Object_Encyclopedia", () => Add<jEncyclopediaManager>("Object_Encyclopedia").gameObject);
	}

	static void MainMeta(jMainManager main)
	{
		MetaPrefabs();

		var ev = Add<jEventManager>("jEventManager");
		var panel = new GameObject[7];
		foreach (int n in new[] { 1, 2, 3, 5, 6 }) panel[n] = Child(ev.gameObject, "Event" + n);
		Put(panel[1], ev.item_SpecialBox);
		Put(panel[2], ev.item_SpecialOffer);
		ev.label_Pet = Labels(panel[1], "Button_Pet", jPetManager.PetData_Count);
		ev.label_Posion = Labels(panel[3], "Button_Posion", 4);
		int[] ratio = { 100, 500, 2000 }, bonus = { 0, 10, 20 };
		for (int i = 0; i < 3; i++)
		{
			var gold = Add<jEventGoldItem>(panel[5].transform, "Item_Gold" + (i + 1));
			gold.berryRatio = ratio[i];
			gold.berryBonus = bonus[i];
			gold.productIndex = i;
			Add<jEventPremiumItem>(panel[6].transform, "Item_Jewel" + (i + 1)).productIndex = 3 + i;
		}
		Hide(panel[1], panel[2], panel[3], panel[5], panel[6]);

		var quest = Add<jQuestManager>("jQuestManager");
		Put(quest.object_Quest, quest.label_Name, quest.label_Contents, quest.label_Prologue);
		Hide(quest.object_Quest);
		quest.questButtons = new[] { Marks(Child(main.object_Button_Left, "object_Button_Quest1")), Marks(main.object_Button_Quest2), Marks(main.object_Button_Quest3) };

		var achievement = Add<jAchievementManager>("jAchievementManager");
		achievement.label_Achievement = Labels(achievement.object_Achievement, "label_Achievement", 3);
		Hide(achievement.object_Achievement);

		Add<jCommonManager>("jCommonManager");
		Add<jCouponQuizManager>("jCouponQuizManager");
		var ranking = Add<jRankingManager>("jRankingManager");
		for (int i = 1; i <= 5; i++) Add<jRankingItem>(ranking.transform, "RankingItem" + i);

		jMidCheckManager mid = main.midCheckManager;
		Put(mid.object_MidCheck, mid.object_FreeCharge, mid.object_GhostShop, mid.object_Fisherman);
		jPremiumPopupManager premium = main.premiumPopupManager;
		Put(premium.object_PremiumPopup, premium.object_PremiumItem1, premium.object_PremiumItem2);
		for (int i = 1; i <= jUserData.SpecialFisherMan_Count; i++) Child(premium.object_PremiumItem2, "Button_SPM" + i);
	}

	/// <summary>Buttons named name + 1..count under the panel, each with its label.</summary>
	static UILabel[] Labels(GameObject panel, string name, int count)
	{
		var labels = new UILabel[count];
		for (int i = 0; i < count; i++) labels[i] = Add<UILabel>(panel.transform, name + (i + 1));
		return labels;
	}

	static jQuestButton Marks(GameObject button)
	{
		var quest = button.AddComponent<jQuestButton>();
		Hide(quest.object_QuestionMark, quest.object_ExclamationMark);
		return quest;
	}
}
