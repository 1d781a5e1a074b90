using UnityEngine;

/// <summary>
/// Sea event: faster fishing for a while.
/// </summary>
public class jFeverTimeManager : MonoBehaviour {

	public void startFeverTime() {
	}
}
