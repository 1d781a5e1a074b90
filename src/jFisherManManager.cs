using UnityEngine;

/// <summary>
/// Runs the fishermen's catch loop.
/// </summary>
public class jFisherManManager : MonoBehaviour {

	public void refreshFisherMan() {
	}

	public void startFishing() {
	}

	public void stopFishing() {
	}

	public void setFishingSpeed(float speed) {
	}

	public void setFishingMaxCount() {
	}

	public void setGreenPosionEffect(bool isActive) {
	}
}
