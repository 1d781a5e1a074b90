using UnityEngine;
using System.Collections;

/// <summary>
/// Lives from scBase on and moves between scenes. When scBase starts it sets the locale, then goes
/// to the intro the first time (and marks the intro shown), else to the start scene. Each move sets
/// the ghost shop values from the items held (a restore or a logout changes them). The intro is
/// started once its scene is up.
/// </summary>
public class jUIManager : MonoSingleton<jUIManager> {

	public enum SCENELIST {
		scLogo,
		scBase,
		scIntro,
		scStart,
		scMain
	}

	public SCENELIST cur_scene = SCENELIST.scBase;

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	void Start() {
		jUserDefine.localeCode = isJapanese() ? "ja" : "en";

		if (!jUserData.inst.getShownIntro()) {
			jUserData.inst.setShownIntro(true);
			gotoScene(SCENELIST.scIntro);
		} else {
			gotoScene(SCENELIST.scStart);
		}
	}

	public static void gotoScene(SCENELIST scene) {
		jUserDefine.ghostShopItemValue_Treasure = (100 + jUserData.inst.getGhostShopItemValue(3)) / 100f;
		jUserDefine.ghostShopItemValue_Material = jUserData.inst.getGhostShopItemValue(5) * 150;
		inst.cur_scene = scene;
		inst.StartCoroutine(inst.loadScene(scene));
	}

	IEnumerator loadScene(SCENELIST scene) {
		yield return Application.LoadLevelAsync(scene.ToString());

		if (scene == SCENELIST.scIntro) {
			jIntroManager.inst.initIntro();
		}
	}

	public bool isJapanese() {
		return Application.systemLanguage == SystemLanguage.Japanese;
	}
}
