/// <summary>
/// The three quest lines and their current requests.
/// </summary>
public class jQuestManager : MonoSingleton<jQuestManager> {

	public static int getRequest(int index) {
		return 0;
	}

	public static void setRequest(int index, int request) {
	}

	public void showQuest(int index) {
	}

	public void refreshQuestState() {
	}

	public void refreshQuestMark() {
	}

	public void resetQuestData() {
	}
}
