// The start scene's prefabs: the login popup and the letter box with its pooled items.
using UnityEngine;

public static partial class Scenes
{
	static void StartPrefabs()
	{
		Engine.RegisterPrefab("StartScene/Object_Login", () => Add<jLoginManager>("Object_Login").gameObject);
		Engine.RegisterPrefab("StartScene/Object_LetterBox", () =>
		{
			var box = Add<jLetterManager>("Object_LetterBox");
			Put(box.object_Story, box.tw_Story, box.label_Story, box.label_Title);
			box.object_Items = new GameObject[10];
			for (int i = 0; i < box.object_Items.Length; i++)
				box.object_Items[i] = Add<jLetterItem>(box.wrapContent_List.transform, "LetterItem" + (i + 1)).gameObject;
			Hide(box.object_Story);
			return box.gameObject;
		});
	}
}
