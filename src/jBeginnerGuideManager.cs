using UnityEngine;

/// <summary>
/// Shows the beginner's guide lines in turn until stopped.
/// </summary>
public class jBeginnerGuideManager : MonoBehaviour {

	public void showGuideMent() {
	}

	public void stopGuideMent() {
	}
}
