using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the fishermen's catch loop. Every Fishing_Interval seconds, divided by the fishing speed
/// (x1.5 more while the green potion is on; ghost shop item 1 adds its value in percent), each
/// fisherman shown (fisherman level, at most 8) catches one fish: a species by dropRatio among the
/// fish whose level is at most the bait level. With a catch comes a material with a chance of
/// (Material_Chance + ghostShopItemValue_Material) per mille, chosen the same way by the fishnet
/// level. A full fishery (capacity x3 while item 4 is in use) takes no catch and bounces the
/// fishery button.
/// </summary>
public class jFisherManManager : MonoBehaviour {

	const float Fishing_Interval = 3f;
	const float Green_Posion_Speed = 1.5f;
	const int Material_Chance = 200;

	public jFisherMan[] fisherMen = new jFisherMan[0];

	float fishingSpeed = 1f;
	bool isGreenPosion = false;
	int fishingMaxCount = 1;

	public void refreshFisherMan() {
		setFishingMaxCount();
		for (int i = 0; i < fisherMen.Length; i++) {
			fisherMen[i].gameObject.SetActive(i < fishingMaxCount);
		}
	}

	public void startFishing() {
		for (int i = 0; i < fishingMaxCount; i++) {
			fisherMen[i].startFishing();
		}
		StopCoroutine("fishing");
		StartCoroutine("fishing");
	}

	public void stopFishing() {
		StopCoroutine("fishing");
		foreach (jFisherMan man in fisherMen) {
			man.GetComponent<Animation>().Stop();
		}
	}

	public void setFishingSpeed(float speed) {
		fishingSpeed = speed;
	}

	public void setFishingMaxCount() {
		fishingMaxCount = Mathf.Min(jUserData.inst.getFisherManLevel(), fisherMen.Length);
	}

	public void setGreenPosionEffect(bool isActive) {
		isGreenPosion = isActive;
	}

	private IEnumerator fishing() {
		while (true) {
			yield return new WaitForSeconds(Fishing_Interval * 100f / (100 + jUserData.inst.getGhostShopItemValue(1)) / (fishingSpeed * (isGreenPosion ? Green_Posion_Speed : 1f)));
			for (int i = 0; i < fishingMaxCount; i++) {
				catchFish();
			}
		}
	}

	private void catchFish() {
		int maxCount = jUserData.inst.getMaxCatchCount();
		if (jMainManager.inst.itemBagManager.isUsingItem(4)) {
			maxCount *= 3;
		}
		if (jUserData.inst.getCatchCount() >= maxCount) {
			jMainManager.inst.playFisheryBounceAnimation();
			return;
		}

		// 1-based species; the counts' refresh shows the fishery percent and the converter.
		int fish = pick(jFishAndMaterialData.inst.getFishData(), jUserData.inst.getBaitLevel());
		jUserData.inst.setFishCount(jUserData.inst.getFishCount(fish) + 1, fish, true);
		jAchievementManager.inst.addAchievementCount(jAchievementManager.Achievement_Catch, 1);
		if (Random.Range(0, 1000) < Material_Chance + jUserDefine.ghostShopItemValue_Material) {
			jUserData.inst.addMaterialCount(pick(jFishAndMaterialData.inst.getMaterialData(), jUserData.inst.getFishNetLevel()), 1, true);
		}

		jMainManager.inst.popupMenuManager.refreshFisheryData();
		jMainManager.inst.popupMenuManager.refreshFisheryTable();
	}

	// A row number (1-based), drawn by dropRatio among the rows of level <= maxLevel.
	private static int pick(List<FisheryItemData> data, int maxLevel) {
		float total = 0f;
		foreach (FisheryItemData d in data) {
			if (d.level <= maxLevel) total += d.dropRatio;
		}
		float r = Random.value * total;
		for (int i = 0; i < data.Count; i++) {
			if (data[i].level <= maxLevel && (r -= data[i].dropRatio) < 0f) {
				return i + 1;
			}
		}
		return 1;
	}
}
