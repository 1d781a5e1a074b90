using UnityEngine;

/// <summary>
/// The captain's speech bubble with the text and a face per FaceType, hidden after its duration
/// (Short 2 s, Long 4 s); a new bubble starts the time again.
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

	private static string[] faceSprites = { "Character_Captain_Angry", "Character_Captain_Pleasure" };

	public GameObject object_DripPopup;
	public UILabel label_Ment;
	public UISprite sprite_Face;

	public void showDripPopup(string ment, FaceType face, DurationType duration = DurationType.DurationType_Long) {
		label_Ment.text = ment;
		sprite_Face.spriteName = faceSprites[(int)face];
		object_DripPopup.SetActive(true);

		CancelInvoke("hideDripPopup");
		Invoke("hideDripPopup", duration == DurationType.DurationType_Short ? 2f : 4f);
	}

	public void hideDripPopup() {
		CancelInvoke("hideDripPopup");
		object_DripPopup.SetActive(false);
	}
}
