/// <summary>
/// The event panels, by number.
/// </summary>
public class jEventManager : MonoSingleton<jEventManager> {

	public void showEvent(int index) {
	}

	public void hideEvent() {
	}
}
