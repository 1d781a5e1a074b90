/// <summary>
/// Fades the screen out, loads a scene and fades back in.
/// </summary>
public class jFadeIOManager : MonoSingleton<jFadeIOManager> {

	public void showFadeInOutWithScene(jUIManager.SCENELIST scene) {
	}
}
