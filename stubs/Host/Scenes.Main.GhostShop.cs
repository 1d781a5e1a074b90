// The main scene's part for the ghost shop.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The shop: pearl count, the list of 13 items (names end in 01..13) and the detail.</summary>
	static void MainGhostShop(jMainManager main)
	{
		jGhostShopManager shop = main.ghostShopManager;
		shop.items = new jGhostShopItem[jUserData.GhostShopItem_Index_Max];
		for (int i = 0; i < shop.items.Length; i++)
			shop.items[i] = Add<jGhostShopItem>(shop.object_List.transform, "GhostShopItem" + (i + 1).ToString("00"));
		Put(shop.object_MoneyBox, shop.sprite_Money, shop.label_Price);
		Put(shop.object_Detail, shop.sprite_Item, shop.object_MoneyBox, shop.label_Name, shop.label_Desc1, shop.label_Desc2);
		Put(shop.object_GhostShop, shop.label_BlackPearlCount, shop.object_List, shop.object_Detail);
		Hide(shop.object_List, shop.object_Detail);
	}
}
