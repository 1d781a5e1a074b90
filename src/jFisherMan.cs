using UnityEngine;

/// <summary>
/// One fisherman's fishing animation (a looping clip, stopped by jFisherManManager.stopFishing).
/// </summary>
public class jFisherMan : MonoBehaviour {

	public void startFishing() {
		GetComponent<Animation>().Play();
	}
}
