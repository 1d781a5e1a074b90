using UnityEngine;

/// <summary>
/// Achievement counts and reached tiers, saved with ES2 and loaded when the manager wakes. Counts
/// are raised where things happen (addAchievementCount): fish caught by the catch loop, islands
/// reached when jUserData.setLevel raises the level in the main scene (by the rise), voyages when
/// jUserData.addResetCount counts a new one. The state of a kind is the number of its tiers
/// (Achievement_Tier) the count has reached; both are saved at each raise.
/// </summary>
public class jAchievementManager : MonoSingleton<jAchievementManager> {

	public const int Achievement_Catch = 0;
	public const int Achievement_Island = 1;
	public const int Achievement_Voyage = 2;

	private static string Achievement_State = "Achievement_State";
	private static string Achievement_Count = "Achievement_Count";
	private static int[][] Achievement_Tier = { new int[] { 100, 1000, 10000 }, new int[] { 5, 20, 50 }, new int[] { 1, 5, 10 } };

	// One entry per achievement: catches, islands reached, voyages.
	public int[] achievementState = new int[3];
	public int[] achievementCount = new int[3];

	public GameObject object_Achievement;
	public UILabel[] label_Achievement;		// 종류별 한 줄

	void Awake() {
		if (ES2.Exists(Achievement_State)) {
			achievementState = ES2.Load<int[]>(Achievement_State);
		}
		if (ES2.Exists(Achievement_Count)) {
			achievementCount = ES2.Load<int[]>(Achievement_Count);
		}
	}

	public void addAchievementCount(int kind, int count) {
		achievementCount[kind] += count;
		int[] tiers = Achievement_Tier[kind];
		while (achievementState[kind] < tiers.Length && achievementCount[kind] >= tiers[achievementState[kind]]) {
			achievementState[kind]++;
		}
		saveAchievementCount();
		saveAchievementState();
	}

	public void saveAchievementState() {
		ES2.Save(achievementState, Achievement_State);
	}

	public void saveAchievementCount() {
		ES2.Save(achievementCount, Achievement_Count);
	}

	public void showAchievementTable() {
		string[] names = jUIManager.inst.isJapanese()
			? new string[] { "釣った魚", "到着した島", "航海", "ランク " }
			: new string[] { "Fish caught", "Islands reached", "Voyages", "Tier " };
		for (int i = 0; i < label_Achievement.Length; i++) {
			label_Achievement[i].text = names[i] + ": " + achievementCount[i].ToString("N0") + " / " + names[3] + achievementState[i];
		}
		object_Achievement.SetActive(true);
	}

	public void hideAchievement() {
		object_Achievement.SetActive(false);
	}
}
