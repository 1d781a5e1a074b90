// The popups that live through scene loads (dialogue, simple popup), built under scBase's root.
using UnityEngine;

public static partial class Scenes
{
	static void AddPopups(Transform root)
	{
		var d = Add<jDialogueManager>(root, "jDialogueManager");
		Put(d.object_Dialogue, d.object_NameBox, d.label_Text, d.sprite_MainCharacter, d.object_SideCharacter, d.sprite_Button1,
			d.sprite_Button2, d.object_Button_Next, d.object_Button_GhostShop, d.object_GhostShopTable);
		Put(d.object_NameBox, d.label_Name);
		Put(d.sprite_MainCharacter.gameObject, d.sprite_Talk);
		Put(d.sprite_Button1.gameObject, d.label_Button1);
		Put(d.sprite_Button2.gameObject, d.label_Button2);
		Put(d.object_Button_GhostShop, d.label_Button_GhostShop);
		Put(d.object_GhostShopTable, d.label_GhostShopTable);
		Hide(d.object_Dialogue, d.object_NameBox, d.sprite_MainCharacter, d.sprite_Talk, d.object_SideCharacter, d.sprite_Button1,
			d.sprite_Button2, d.object_Button_Next, d.object_Button_GhostShop, d.object_GhostShopTable);

		var p = Add<jSimplePopupManager>(root, "jSimplePopupManager");
		Put(p.object_Popup, p.label_Ment, p.object_Button_Ok, p.object_Button_Cancel);
		Put(p.object_Button_Ok, p.label_Ok);
		Put(p.object_Button_Cancel, p.label_Cancel);
		Hide(p.object_Popup);
	}
}
