using UnityEngine;

/// <summary>
/// Sea event: an island to explore or leave.
/// </summary>
public class jMysteryIslandManager : MonoBehaviour {

	public void showMysteryIsland() {
	}
}
