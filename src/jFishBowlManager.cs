using UnityEngine;

/// <summary>
/// The fish bowl: the sea monsters held make gold over time.
/// </summary>
public class jFishBowlManager : MonoBehaviour {

	public void showFishBowl() {
	}

	public void clickedButton_CloseFishBowl() {
	}

	public void checkFishBowlMark() {
	}

	public void removeAllMonster() {
	}
}
