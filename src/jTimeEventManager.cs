/// <summary>
/// Starts the daily and ghost shop mid-checks at each main start.
/// </summary>
public class jTimeEventManager : MonoSingleton<jTimeEventManager> {

	public void checkTimeEvent() {
	}
}
