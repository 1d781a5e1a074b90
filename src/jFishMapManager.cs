using UnityEngine;

/// <summary>
/// The sea map: the boat marker and the islands reached.
/// </summary>
public class jFishMapManager : MonoBehaviour {

	public void refreshMap() {
	}
}
