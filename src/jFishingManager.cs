using UnityEngine;

/// <summary>
/// The fisherman, fishnet and bait upgrades.
/// </summary>
public class jFishingManager : MonoBehaviour {

	public void showFishing() {
	}
}
