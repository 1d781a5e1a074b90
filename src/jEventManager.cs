using UnityEngine;

/// <summary>
/// The shop panels, children named "Event" + number: 1 premium box (the next special fisherman by
/// billing, pets for their PetData jewels or black pearls), 2 the special fisherman offer, 3 the
/// item shop (potions for Posion_Price_Jewel jewels each), 5 gold and 6 jewels (billing items).
/// One panel is open at a time; these are shops, not sea events, so eventPlay is not raised.
/// </summary>
public class jEventManager : MonoSingleton<jEventManager> {

	public static int Posion_Price_Jewel = 10;

	public jEventPremiumItem item_SpecialBox;		// 프리미엄 박스의 특수 낚시꾼
	public jEventPremiumItem item_SpecialOffer;		// 특수 낚시꾼 제안
	public UILabel[] label_Pet;						// 펫 버튼, 이름 끝자리 = 펫 번호
	public UILabel[] label_Posion;					// 물약 버튼, 이름 끝자리 = 물약 번호

	public void showEvent(int index) {
		hideEvent();
		transform.Find("Event" + index).gameObject.SetActive(true);

		if (index == 1) {
			showSpecialItem(item_SpecialBox);
			refreshPets();
		} else if (index == 2) {
			showSpecialItem(item_SpecialOffer);
		} else if (index == 3) {
			foreach (UILabel label in label_Posion) {
				label.text = priceText(Posion_Price_Jewel, 0);
			}
		}
	}

	public void hideEvent() {
		foreach (Transform panel in transform) {
			panel.gameObject.SetActive(false);
		}
	}

	// The first special fisherman not owned yet; products 14 to 16 are slots 1 to 3.
	private void showSpecialItem(jEventPremiumItem item) {
		int slot = System.Array.IndexOf(jUserData.inst.getSpecialFisherman_All(), false) + 1;
		item.gameObject.SetActive(slot > 0);
		item.productIndex = 13 + slot;
	}

	private void refreshPets() {
		for (int i = 1; i <= label_Pet.Length; i++) {
			PetData next = getNextPetData(i);
			label_Pet[i - 1].text = next == null ? "MAX" : "Lv." + next.level + " " + priceText(next.requestJewel, next.requestBlackPearl);
		}
	}

	// The pet's next level row (row = next level - 1), null at the top level.
	private PetData getNextPetData(int pet) {
		int level = jPetManager.getPetLevel((jPetManager.PetType)pet);
		if (level >= jPetManager.PetData_MaxLevel) {
			return null;
		}
		return XmlParser.Read<PetData>(jUserDefine.localeCode + "/PetData" + pet, false, false)[level];
	}

	private string priceText(int jewel, int blackPearl) {
		bool ja = jUIManager.inst.isJapanese();
		if (jewel > 0) {
			return jewel + (ja ? " 宝石" : " jewels");
		}
		return blackPearl + (ja ? " 黒真珠" : " black pearls");
	}

	// Takes the price, or plays "lack" and takes nothing.
	private bool pay(int jewel, int blackPearl) {
		if (jUserData.inst.getJewel() < jewel || jUserData.inst.getBlackPearl() < blackPearl) {
			jAudioManager.inst.playSfx("lack");
			return false;
		}
		jAudioManager.inst.playSfx("button");
		jUserData.inst.addJewel(-jewel, true);
		jUserData.inst.addBlackPearl(-blackPearl);
		return true;
	}

	private static int buttonIndex(GameObject button) {
		return int.Parse(button.name.Substring(button.name.Length - 1, 1));
	}

	public void clickedButton_Pet(GameObject button) {
		int pet = buttonIndex(button);
		PetData next = getNextPetData(pet);
		if (next == null || !pay(next.requestJewel, next.requestBlackPearl)) {
			return;
		}
		jPetManager.addPetLevel((jPetManager.PetType)pet);
		jMainManager.inst.petManager.refeshPet();
		refreshPets();
	}

	public void clickedButton_Posion(GameObject button) {
		int posion = buttonIndex(button);
		if (pay(Posion_Price_Jewel, 0)) {
			jUserData.inst.setPosion(posion, jUserData.inst.getPosionCount(posion) + 1);
		}
	}
}
