using UnityEngine;

/// <summary>
/// One fisherman's fishing animation.
/// </summary>
public class jFisherMan : MonoBehaviour {

	public void startFishing() {
	}
}
