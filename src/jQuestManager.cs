using UnityEngine;

/// <summary>
/// The three quest lines. The request of a line (ES2) is its current quest, the 0-based row of
/// QuestData + line; quest i of line q asks for Quest_Fish_Count fish of species i + q and pays
/// that fish's price x the row's reward in gold. A quest is new until showQuest opens it (the
/// request last seen is kept in ES2): the button shows ! when the fish are held, else ? when new.
/// </summary>
public class jQuestManager : MonoSingleton<jQuestManager> {

	private static string Quest_Request = "Quest_Request";
	private static string Quest_Seen = "Quest_Seen";
	public static int Quest_Fish_Count = 10;

	public jQuestButton[] questButtons;		// 라인 1 ~ 3
	public GameObject object_Quest;
	public UILabel label_Name;
	public UILabel label_Contents;
	public UILabel label_Prologue;

	private QuestData[] currentQuest = new QuestData[3];
	private int openLine;

	public static int getRequest(int index) {
		return ES2.Exists(Quest_Request + index) ? ES2.Load<int>(Quest_Request + index) : 0;
	}

	public static void setRequest(int index, int request) {
		ES2.Save(request, Quest_Request + index);
	}

	// 라인의 물고기 번호 (1 ~ )
	private static int getFishIndex(int line) {
		return getRequest(line) + line;
	}

	private static bool isFishHeld(int line) {
		return jUserData.inst.getFishCount(getFishIndex(line)) >= Quest_Fish_Count;
	}

	public void showQuest(int index) {
		QuestData quest = currentQuest[index - 1];
		if (quest == null) {
			return;
		}
		openLine = index;
		ES2.Save(getRequest(index), Quest_Seen + index);

		label_Name.text = quest.name;
		label_Contents.text = quest.contents;
		label_Prologue.text = quest.prologue;
		object_Quest.SetActive(true);
		refreshQuestMark();
	}

	public void clickedButton_Close() {
		jAudioManager.inst.playSfx("button");
		object_Quest.SetActive(false);
	}

	public void clickedButton_Complete() {
		if (!isFishHeld(openLine)) {
			jAudioManager.inst.playSfx("lack");
			return;
		}
		int fish = getFishIndex(openLine);
		jUserData.inst.setFishCount(jUserData.inst.getFishCount(fish) - Quest_Fish_Count, fish, true);
		jUserData_Fish.saveFish();
		jUserData.inst.addGold((long)(jMainManager.inst.getFishData()[fish - 1].price * currentQuest[openLine - 1].reward), true);
		jAudioManager.inst.playSfx("reward");
		jMainManager.inst.dripPopupManager.showDripPopup(currentQuest[openLine - 1].epilogue, jDripPopupManager.FaceType.FaceType_Pleasure);

		setRequest(openLine, getRequest(openLine) + 1);
		object_Quest.SetActive(false);
		refreshQuestState();
		refreshQuestMark();
	}

	// Reads each line's current quest (null once the line is done).
	public void refreshQuestState() {
		for (int line = 1; line <= currentQuest.Length; line++) {
			var data = XmlParser.Read<QuestData>(jUserDefine.localeCode + "/QuestData" + line, false, false);
			int request = getRequest(line);
			currentQuest[line - 1] = request < data.Count ? data[request] : null;
		}
	}

	public void refreshQuestMark() {
		for (int line = 1; line <= questButtons.Length; line++) {
			jQuestButton button = questButtons[line - 1];
			if (currentQuest[line - 1] == null) {
				button.hideAllMarks();
			} else if (isFishHeld(line)) {
				button.showExclamationMark();
			} else if (!ES2.Exists(Quest_Seen + line) || ES2.Load<int>(Quest_Seen + line) != getRequest(line)) {
				button.showQuestionMark();
			} else {
				button.hideAllMarks();
			}
		}
	}

	public void resetQuestData() {
		for (int line = 1; line <= currentQuest.Length; line++) {
			setRequest(line, 0);
		}
	}
}
