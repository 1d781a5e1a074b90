using UnityEngine;

/// <summary>
/// Sea event: a mystery island. Exploring finds a treasure box (the treasure then ends the event);
/// leaving ends it at once.
/// </summary>
public class jMysteryIslandManager : MonoBehaviour {

	public UILabel label_Ment;

	public void showMysteryIsland() {
		label_Ment.text = jUIManager.inst.isJapanese() ? "謎の島だ！探検しますか？" : "A mystery island! Explore it?";
	}

	public void clickedButton_Explore() {
		jMainManager.inst.showTreasure();
		Destroy(gameObject);
	}

	public void clickedButton_Leave() {
		jMainManager.inst.eventEnd();
		Destroy(gameObject);
	}
}
