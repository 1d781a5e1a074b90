using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Fever time, from the gold turtle: the fishermen fish twice as fast for 30 s (ghost shop item 8
/// adds its value in percent) while the label counts down, then the speed goes back to 1 (once no
/// other fever runs) and the object removes itself. It is started without eventPlay, so it leaves
/// the event flag alone (no eventEnd).
/// </summary>
public class jFeverTimeManager : MonoBehaviour {

	public UILabel label_Time;

	public void startFeverTime() {
		jMainManager.inst.fisherManManager.setFishingSpeed(2f);
		StartCoroutine(feverTime());
	}

	private IEnumerator feverTime() {
		for (int s = 30 * (100 + jUserData.inst.getGhostShopItemValue(8)) / 100; s > 0; s--) {
			label_Time.text = (jUIManager.inst.isJapanese() ? "フィーバータイム x2  " : "Fever time x2  ") + s + "s";
			yield return new WaitForSeconds(1f);
		}
		// A fever started meanwhile keeps the speed until it ends too.
		if (transform.parent.Cast<Transform>().Count(t => t.GetComponent<jFeverTimeManager>() != null) == 1) {
			jMainManager.inst.fisherManManager.setFishingSpeed(1f);
		}
		Destroy(gameObject);
	}
}
