using UnityEngine;

/// <summary>
/// The fishing boat upgrade.
/// </summary>
public class jFishBoatManager : MonoBehaviour {

	public void showFishBoat() {
	}

	public void refreshFishBoatData() {
	}
}
