/// <summary>
/// Knows the current scene and moves between scenes.
/// </summary>
public class jUIManager : MonoSingleton<jUIManager> {

	public enum SCENELIST {
		scLogo,
		scBase,
		scIntro,
		scStart,
		scMain
	}

	public SCENELIST cur_scene;

	public static void gotoScene(SCENELIST scene) {
	}

	public bool isJapanese() {
		return false;
	}
}
