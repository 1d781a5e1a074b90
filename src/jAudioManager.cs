using UnityEngine;

/// <summary>
/// Plays the background music on one looping source and the sound effects on another. A sound
/// effect named bannedName is skipped.
/// </summary>
public class jAudioManager : MonoSingleton<jAudioManager> {

	public AudioSource audio_Bgm;
	public AudioSource audio_Sfx;

	public string bannedName = string.Empty;

	public void playBgm(string name) {
		if (audio_Bgm.isPlaying && audio_Bgm.clip != null && audio_Bgm.clip.name == name) {
			return;
		}
		audio_Bgm.clip = Resources.Load<AudioClip>("Sound/Bgm/" + name);
		audio_Bgm.loop = true;
		audio_Bgm.Play();
	}

	public void stopBgm(float fadeTime) {
		audio_Bgm.Stop();
	}

	public void playSfx(string name) {
		if (name == bannedName) {
			return;
		}
		audio_Sfx.PlayOneShot(Resources.Load<AudioClip>("Sound/Sfx/" + name));
	}

	public void stopAll() {
		audio_Bgm.Stop();
		audio_Sfx.Stop();
	}
}
