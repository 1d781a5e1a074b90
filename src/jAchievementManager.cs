/// <summary>
/// Achievement counts and reached tiers, saved with ES2.
/// </summary>
public class jAchievementManager : MonoSingleton<jAchievementManager> {

	// One entry per achievement: catches, islands reached, voyages.
	public int[] achievementState = new int[3];
	public int[] achievementCount = new int[3];

	public void saveAchievementState() {
	}

	public void saveAchievementCount() {
	}

	public void showAchievementTable() {
	}

	public void hideAchievement() {
	}
}
