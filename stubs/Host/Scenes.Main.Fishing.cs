// The main scene's part for the fishermen, the tutorial, the guide and the camera shake.
using UnityEngine;

public static partial class Scenes
{
	static void MainFishing(jMainManager main)
	{
		// 8 fishermen, shown by level; their fishing clip loops (a long clip stands in for it).
		var men = main.fisherManManager.fisherMen = new jFisherMan[8];
		for (int i = 0; i < men.Length; i++)
		{
			men[i] = Add<jFisherMan>(main.fisherManManager.transform, "FisherMan" + (i + 1));
			Anim(men[i].gameObject).clip.length = 3600f;
			men[i].gameObject.SetActive(false);
		}
		foreach (GameObject g in main.object_SpecialCharacter) Anim(g).clip.length = 3600f;
		Hide(main.beginnerGuideManager.label_GuideMent, Add<jTutorialManager>("jTutorialManager").object_Tutorial);
	}
}
