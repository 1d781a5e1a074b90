using UnityEngine;

/// <summary>
/// Sea event: a storm that costs part of the fish held.
/// </summary>
public class jNaturalDisasterManager : MonoBehaviour {

	public void showNaturalDisaster() {
	}
}
