using UnityEngine;
using System;
using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// The item bag: potion counts, the potions in use and their end times. The bag lists the count
/// of each potion with a use button: a potion held starts fresh when idle and is extended from its
/// end time when active (jPosion asks the time server). A use that went through turns potion 3's
/// green fishermen on and redraws the fishery percent for potion 4.
/// </summary>
public class jItemBagManager : MonoBehaviour {

	// ES2 key prefix of a potion's end time; the potion number follows it.
	public static string Posion_Item_Time = "Posion_Item_Time";

	public delegate void CallBack(string packet);

	public jPosion[] potions_Icon = new jPosion[0];

	public GameObject object_ItemBag;
	public UIGrid grid_Posion;
	// The count label of potion i + 1.
	public UILabel[] label_PosionCount = new UILabel[0];

	public void showItemBag() {
		object_ItemBag.SetActive(true);
		refreshCount();
	}

	public void closeItemBag() {
		object_ItemBag.SetActive(false);
	}

	private void refreshCount() {
		for (int i = 0; i < label_PosionCount.Length; i++) {
			label_PosionCount[i].text = "x" + jUserData.inst.getPosionCount(i + 1);
		}
	}

	// The use button of a potion; its number is the button's parameter.
	public void clickedButton_Use(int index) {
		if (jUserData.inst.getPosionCount(index) <= 0) {
			return;
		}
		jAudioManager.inst.playSfx("button");

		if (isUsingItem(index)) {
			potions_Icon[index - 1].addPosionTime();
		} else {
			potions_Icon[index - 1].setPosionTime();
		}
	}

	public bool isUsingItem(int index) {
		return potions_Icon[index - 1].isUse;
	}

	public bool getUsingItem(int index) {
		return ES2.Exists(Posion_Item_Time + index);
	}

	public DateTime getEndTime(int index) {
		return DateTime.FromBinary(ES2.Load<long>(Posion_Item_Time + index));
	}

	public void posionItemUsed(int index) {
		jUserData.inst.setPosion(index, jUserData.inst.getPosionCount(index) - 1);
		refreshCount();

		if (index == 3) {
			jMainManager.inst.fisherManManager.setGreenPosionEffect(true);
		} else if (index == 4) {
			jMainManager.inst.refreshFisheryPercent();
		}
	}

	// The time server's current time, as jPet asks it; a network error shows the offline message
	// and the callback is not called.
	public IEnumerator posionVerification(CallBack callback) {
		WWW www = new WWW("http://coupon.example/becomeCoupon/init/getCurrentTime.ctv");
		yield return www;

		if (www.error != null) {
			showErrorMessage();
			yield break;
		}
		callback(Regex.Unescape(www.text));
	}

	public void refreshItemIcon() {
		grid_Posion.Reposition();
	}

	public void showErrorMessage() {
		if (jUIManager.inst.isJapanese()) {
			jMainManager.inst.dripPopupManager.showDripPopup("インターネットに接続できません。\nインターネットの状態が円滑なところでもう一度試してください。", jDripPopupManager.FaceType.FaceType_Angry, jDripPopupManager.DurationType.DurationType_Short);
		} else {
			jMainManager.inst.dripPopupManager.showDripPopup("Cannot connect to the internet.\nTry again when you have a good connection.", jDripPopupManager.FaceType.FaceType_Angry, jDripPopupManager.DurationType.DurationType_Short);
		}
	}
}
