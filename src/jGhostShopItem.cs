using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One item of the ghost shop's list: its level and the price of its next level, from its data
/// (row = level). The item number is the last two digits of the object's name, as
/// jGhostShopManager.clickedButton_Item reads it; at max level the price is hidden.
/// </summary>
public class jGhostShopItem : MonoBehaviour {

	public UILabel label_Level;
	public UILabel label_Price;

	public void refreshItemData() {
		int index = int.Parse(name.Substring(name.Length - 2, 2));
		int level = jUserData.inst.getGhostShopItemLevel(index);
		List<GhostShopItemData> datas = XmlParser.Read<GhostShopItemData>(jUserDefine.localeCode + "/GhostShopItemData/GhostShopItemData" + index, false, false);

		label_Level.text = "Lv." + level;
		bool isMax = level >= jUserData.GhostShopItem_Level_Max[index - 1];
		label_Price.gameObject.SetActive(!isMax);
		if (!isMax) {
			label_Price.text = datas[level].money.ToString("N0");
		}
	}
}
