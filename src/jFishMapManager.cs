using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sea map: the islands reached (level - 1) and the boat marker on the way to the next island,
/// at x 0 on the last island reached to Map_Leg_Width on the next, by the part of the leg sailed
/// (the legs are the distance1..5 of the title records).
/// </summary>
public class jFishMapManager : MonoBehaviour {

	private const float Map_Leg_Width = 400f;

	public UISprite sprite_Boat;
	public UILabel label_Islands;

	private List<float> legEnds;

	public void refreshMap() {
		if (legEnds == null) {
			legEnds = new List<float>();
			float end = 0;
			foreach (AppellationData a in XmlParser.Read<AppellationData>(jUserDefine.localeCode + "/AppellationData", false, false)) {
				foreach (float leg in new float[] { a.distance1, a.distance2, a.distance3, a.distance4, a.distance5 }) {
					legEnds.Add(end += leg);
				}
			}
		}

		int level = jUserData.inst.getLevel();
		float start = level > 1 ? legEnds[level - 2] : 0;
		float part = Mathf.Min(1, (jUserData.inst.getDistance() - start) / (legEnds[level - 1] - start));
		sprite_Boat.transform.localPosition = new Vector3(part * Map_Leg_Width, 0);

		if (jUIManager.inst.isJapanese()) {
			label_Islands.text = "到着した島: " + (level - 1);
		} else {
			label_Islands.text = "Islands reached: " + (level - 1);
		}
	}
}
