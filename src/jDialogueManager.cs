using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The story dialogue: characters, name box, text and up to two answer buttons, the Next button and
/// the ghost shop's double-sale button and sale table. The text shows at once. showDialogue puts up
/// a new line and takes away the previous line's buttons and table; each button appears after its
/// delay, and a tap hides the buttons, then calls the button's callback with its param (the
/// double-sale button leaves them up).
/// </summary>
public class jDialogueManager : MonoSingleton<jDialogueManager> {

	public delegate void DIALOGUE_CALLBACK(object obj);

	public bool isActive;

	public GameObject object_Dialogue;
	public GameObject object_NameBox;
	public UILabel label_Name;
	public UILabel label_Text;

	public UISprite sprite_MainCharacter;
	public UISprite sprite_Talk;
	public GameObject object_SideCharacter;

	public UISprite sprite_Button1;
	public UILabel label_Button1;
	public UISprite sprite_Button2;
	public UILabel label_Button2;
	public GameObject object_Button_Next;
	public GameObject object_Button_GhostShop;
	public UILabel label_Button_GhostShop;

	public GameObject object_GhostShopTable;
	public UILabel label_GhostShopTable;

	private DIALOGUE_CALLBACK callback1, callback2, callbackNext, callbackGhostShop;
	private object param1, param2;

	public void showDialogue(string name, string text, bool isTyping) {
		isActive = true;
		object_Dialogue.SetActive(true);
		label_Name.text = name;
		label_Text.text = text;

		object_GhostShopTable.SetActive(false);
		hideButtons();
	}

	public void hideDialogue() {
		isActive = false;
		hideButtons();
		hideNameBox();
		hideMainCharacter();
		hideSideCharacter();
		object_GhostShopTable.SetActive(false);
		object_Dialogue.SetActive(false);
	}

	public void showNameBox() {
		object_NameBox.SetActive(true);
	}

	public void hideNameBox() {
		object_NameBox.SetActive(false);
	}

	public void showMainCharacter_Supporter(string characterName, float posX = 0f, float posY = 0f, string talkName = "") {
		sprite_MainCharacter.spriteName = characterName;
		sprite_MainCharacter.transform.localPosition = new Vector3(posX, posY, 0f);
		sprite_MainCharacter.gameObject.SetActive(true);

		sprite_Talk.spriteName = talkName;
		sprite_Talk.gameObject.SetActive(talkName != string.Empty);
	}

	public void hideMainCharacter() {
		sprite_MainCharacter.gameObject.SetActive(false);
	}

	public void showSideCharacter() {
		object_SideCharacter.SetActive(true);
	}

	public void hideSideCharacter() {
		object_SideCharacter.SetActive(false);
	}

	public void showButton1(string text, Color color, DIALOGUE_CALLBACK callback, object param = null, float delay = 0) {
		label_Button1.text = text;
		sprite_Button1.color = color;
		callback1 = callback;
		param1 = param;
		StartCoroutine(showButton(sprite_Button1.gameObject, delay));
	}

	public void showButton2(string text, Color color, DIALOGUE_CALLBACK callback, object param = null, float delay = 0) {
		label_Button2.text = text;
		sprite_Button2.color = color;
		callback2 = callback;
		param2 = param;
		StartCoroutine(showButton(sprite_Button2.gameObject, delay));
	}

	public void showButton_Next(DIALOGUE_CALLBACK callback, float delay = 0) {
		callbackNext = callback;
		StartCoroutine(showButton(object_Button_Next, delay));
	}

	// 흑진주 두배 판매 버튼
	public void showButton_GhostShop(DIALOGUE_CALLBACK callback) {
		if (jUIManager.inst.isJapanese()) {
			label_Button_GhostShop.text = "黒真珠2倍で販売 (宝石" + jUserData.Reset_Double_Jewel.ToString("N0") + "個)";
		}
		else {
			label_Button_GhostShop.text = "Sell for double pearls (" + jUserData.Reset_Double_Jewel.ToString("N0") + " jewels)";
		}
		callbackGhostShop = callback;
		object_Button_GhostShop.SetActive(true);
	}

	// 보트 레벨별 흑진주 판매표
	public void showGhostShopTable() {
		List<GhostShopSaleData> rows = XmlParser.Read<GhostShopSaleData>(jUserDefine.localeCode + "/GhostShopItemData/GhostShopSaleData", false, false);

		string table = jUIManager.inst.isJapanese() ? "漁船レベル : 黒真珠" : "Boat level : Black pearls";
		foreach (GhostShopSaleData row in rows) {
			table += "\nLv." + row.level + " : " + row.value.ToString("N0");
		}
		label_GhostShopTable.text = table;
		object_GhostShopTable.SetActive(true);
	}

	public void clickedButton_1() {
		clicked(callback1, param1);
	}

	public void clickedButton_2() {
		clicked(callback2, param2);
	}

	public void clickedButton_Next() {
		clicked(callbackNext, null);
	}

	// The double sale may be refused (too few jewels), so its tap leaves the choices up.
	public void clickedButton_GhostShop() {
		callbackGhostShop(null);
	}

	private void clicked(DIALOGUE_CALLBACK callback, object param) {
		hideButtons();
		callback(param);
	}

	private IEnumerator showButton(GameObject button, float delay) {
		if (delay > 0) {
			yield return new WaitForSeconds(delay);
		}
		button.SetActive(true);
	}

	private void hideButtons() {
		StopAllCoroutines();
		sprite_Button1.gameObject.SetActive(false);
		sprite_Button2.gameObject.SetActive(false);
		object_Button_Next.SetActive(false);
		object_Button_GhostShop.SetActive(false);
	}
}
