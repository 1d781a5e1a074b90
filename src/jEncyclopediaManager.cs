using UnityEngine;

/// <summary>
/// The fish book (prefab CommonScene/Object_Encyclopedia): one line per fish, its name and price
/// when the player holds some now, "???" otherwise. Hiding destroys it.
/// </summary>
public class jEncyclopediaManager : MonoBehaviour {

	public UILabel label_List;

	public void showEncyclopedia() {
		var lines = new System.Collections.Generic.List<string>();
		var fishData = jFishAndMaterialData.inst.getFishData();
		for (int i = 1; i <= fishData.Count; i++) {
			lines.Add(i + ". " + (jUserData.inst.getFishCount(i) > 0 ? fishData[i - 1].name + " " + fishData[i - 1].price.ToString("N0") : "???"));
		}
		label_List.text = string.Join("\n", lines);
	}

	public void hideEncyclopedia() {
		Destroy(gameObject);
	}
}
