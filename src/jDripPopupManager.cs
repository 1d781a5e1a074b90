using UnityEngine;

/// <summary>
/// The captain's speech bubble with a face, hidden after its duration.
/// </summary>
public class jDripPopupManager : MonoBehaviour {

	public enum FaceType {
		FaceType_Angry,
		FaceType_Pleasure
	}

	public enum DurationType {
		DurationType_Short,
		DurationType_Long
	}

	public void showDripPopup(string ment, FaceType face, DurationType duration = DurationType.DurationType_Long) {
	}

	public void hideDripPopup() {
	}
}
