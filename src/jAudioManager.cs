/// <summary>
/// Plays the background music and the sound effects.
/// </summary>
public class jAudioManager : MonoSingleton<jAudioManager> {

	public string bannedName = string.Empty;

	public void playBgm(string name) {
	}

	public void stopBgm(float fadeTime) {
	}

	public void playSfx(string name) {
	}

	public void stopAll() {
	}
}
