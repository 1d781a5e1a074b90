using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the screen out (0.5 s), loads a scene, and fades back in (0.5 s).
/// </summary>
public class jFadeIOManager : MonoSingleton<jFadeIOManager> {

	public GameObject object_Fade;

	public void showFadeInOutWithScene(jUIManager.SCENELIST scene) {
		StartCoroutine(fadeInOut(scene));
	}

	IEnumerator fadeInOut(jUIManager.SCENELIST scene) {
		object_Fade.SetActive(true);
		yield return new WaitForSeconds(0.5f);

		jUIManager.gotoScene(scene);
		yield return new WaitForSeconds(0.5f);

		object_Fade.SetActive(false);
	}
}
