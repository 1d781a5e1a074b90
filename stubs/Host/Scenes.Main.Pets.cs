// The main scene's part for the pets, the potions and the item bag.
using UnityEngine;

public static partial class Scenes
{
	static void MainPets(jMainManager main)
	{
		jPetManager pets = main.petManager;
		jPet[] pet = { pets.object_Pet1, pets.object_Pet2, pets.object_Pet3, pets.object_Pet4 };
		for (int i = 0; i < pet.Length; i++)
		{
			jPet p = pet[i];
			p.petIndex = i + 1;
			// The bubble stays up until the reward is collected (6 s at most).
			Anim(p.gameObject, "PetReward", "ShowRadarInfo").AddClip(new AnimationClip { length = 6f }, "PetBubble");
			Put(p.object_Etc, p.label_Reward, p.label_Info_Title, p.label_Info_Desc1, p.label_Info_Desc2);
			Hide(p.object_Reward, p.object_Info);
		}

		jItemBagManager bag = main.itemBagManager;
		bag.potions_Icon = new jPosion[4];
		bag.label_PosionCount = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			jPosion icon = Add<jPosion>(bag.grid_Posion.transform, "Object_Posion_" + (i + 11));
			icon.posionIndex = i + 1;
			icon.addTime = 30;
			Hide(icon.object_PosionImage);
			bag.potions_Icon[i] = icon;
			bag.label_PosionCount[i] = Add<UILabel>(bag.object_ItemBag.transform, "label_Posion" + (i + 1));
		}
		Hide(bag.object_ItemBag);
	}
}
