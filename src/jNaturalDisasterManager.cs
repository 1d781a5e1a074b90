using UnityEngine;

/// <summary>
/// Sea event: a storm. The camera shakes and each species keeps its count x 9 / 10, rounded down
/// (10 fish keep 9, 5 keep 4, 1 keeps 0); the label tells the loss and the event ends 3 s later.
/// </summary>
public class jNaturalDisasterManager : MonoBehaviour {

	public UILabel label_Ment;

	public void showNaturalDisaster() {
		jMainManager.inst.playCameraShake();

		int lost = 0;
		for (int i = 1; i <= jUserData.Fish_Index_Max; i++) {
			int count = jUserData.inst.getFishCount(i);
			jUserData.inst.setFishCount(count * 9 / 10, i, false);
			lost += count - count * 9 / 10;
		}
		jMainManager.inst.refreshFisheryPercent();

		label_Ment.text = jUIManager.inst.isJapanese() ? "嵐だ！魚を" + lost + "匹失った…" : "A storm! " + lost + " fish were lost...";
		Invoke("endDisaster", 3f);
	}

	private void endDisaster() {
		jMainManager.inst.eventEnd();
		Destroy(gameObject);
	}
}
