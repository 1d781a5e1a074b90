using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the beginner's guide lines (GuideMent) in turn, a new one every 10 seconds, going round
/// from the first again after the last, until stopped.
/// </summary>
public class jBeginnerGuideManager : MonoBehaviour {

	public UILabel label_GuideMent;

	List<GuideMent> Data_GuideMent;
	int index = 0;

	public void showGuideMent() {
		if (Data_GuideMent == null) {
			Data_GuideMent = XmlParser.Read<GuideMent>(jUserDefine.localeCode + "/GuideMent", false, false);
		}
		CancelInvoke("nextGuideMent");
		label_GuideMent.gameObject.SetActive(true);
		InvokeRepeating("nextGuideMent", 0f, 10f);
	}

	public void stopGuideMent() {
		CancelInvoke("nextGuideMent");
		label_GuideMent.gameObject.SetActive(false);
	}

	private void nextGuideMent() {
		label_GuideMent.text = Data_GuideMent[index].ment;
		index = (index + 1) % Data_GuideMent.Count;
	}
}
