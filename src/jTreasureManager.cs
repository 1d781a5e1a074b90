using UnityEngine;

/// <summary>
/// Sea event: a treasure box that pays gold.
/// </summary>
public class jTreasureManager : MonoBehaviour {

	public enum TreasureMode {
		TreasureMode_TreasureBox
	}

	public void showTreasure(TreasureMode mode, int index) {
	}
}
