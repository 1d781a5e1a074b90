using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The item bag: potion counts, the potions in use and their end times.
/// </summary>
public class jItemBagManager : MonoBehaviour {

	// ES2 key prefix of a potion's end time; the potion number follows it.
	public static string Posion_Item_Time = "Posion_Item_Time";

	public delegate void CallBack(string packet);

	public jPosion[] potions_Icon = new jPosion[0];

	public void showItemBag() {
	}

	public void closeItemBag() {
	}

	public bool isUsingItem(int index) {
		return false;
	}

	public bool getUsingItem(int index) {
		return false;
	}

	public DateTime getEndTime(int index) {
		return DateTime.MinValue;
	}

	public void posionItemUsed(int index) {
	}

	public IEnumerator posionVerification(CallBack callback) {
		yield break;
	}

	public void refreshItemIcon() {
	}

	public void showErrorMessage() {
	}
}
