using UnityEngine;

/// <summary>
/// The story dialogue: characters, name box, text and up to two answer buttons.
/// </summary>
public class jDialogueManager : MonoSingleton<jDialogueManager> {

	public delegate void DIALOGUE_CALLBACK(object obj);

	public bool isActive;

	public void showDialogue(string name, string text, bool isTyping) {
	}

	public void hideDialogue() {
	}

	public void showNameBox() {
	}

	public void hideNameBox() {
	}

	public void showMainCharacter_Supporter(string characterName, float posX = 0f, float posY = 0f, string talkName = "") {
	}

	public void hideMainCharacter() {
	}

	public void showSideCharacter() {
	}

	public void hideSideCharacter() {
	}

	public void showButton1(string text, Color color, DIALOGUE_CALLBACK callback, object param = null, float delay = 0) {
	}

	public void showButton2(string text, Color color, DIALOGUE_CALLBACK callback, object param = null, float delay = 0) {
	}

	public void showButton_Next(DIALOGUE_CALLBACK callback, float delay = 0) {
	}

	public void showButton_GhostShop(DIALOGUE_CALLBACK callback) {
	}

	public void showGhostShopTable() {
	}
}
