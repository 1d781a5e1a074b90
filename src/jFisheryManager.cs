using UnityEngine;

/// <summary>
/// The fishery: fish held with their prices, selling and the fishery upgrade.
/// </summary>
public class jFisheryManager : MonoBehaviour {

	public void showFishery() {
	}

	public void refreshFisheryData() {
	}

	public void refreshFisheryTable(int index) {
	}
}
