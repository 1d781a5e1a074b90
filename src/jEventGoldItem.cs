/*
 * Sets the item's gold reward each time it is enabled to the highest current fish price times
 * berryRatio, plus berryBonus percent of that. For example, price 100, ratio 10 and bonus 20 give
 * 1,200, shown with separators.
 */
using UnityEngine;

public class jEventGoldItem : jEventPremiumItem {

	public UILabel label_Berry;

	public int berryRatio;					// 금정 가격 비율, 가장 비싼 어종의 비율
	public int berryBonus;					// 금정 보너스 비율

	void OnEnable () {
		long berry = (long)jUserData.inst.getCurrentHighestFishPrice () * berryRatio;
		long bonus = (long)(berry * berryBonus / 100f);

		if (jUIManager.inst.isJapanese ()) {
			label_Berry.text = (berry + bonus).ToString ("N0") + "\n";
		} else {
			label_Berry.text = (berry + bonus).ToString ("N0");
		}

		itemReward_Gold = berry + bonus;

		Debug.Log ("on enable : Gold Item");
	}
}
