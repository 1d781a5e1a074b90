// Stand-ins for Unity's Animation, AudioSource, AudioClip and ParticleSystem: blank media that only
// remember what was played. An animation clip lasts 1 s unless the scene gives it another length,
// and plays until that time has passed on the simulated clock.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;
		long endMs;

		public AnimationClip clip { get; set; } = new AnimationClip { name = "Default" };
		/// <summary>The names of the clips played, in order.</summary>
		public readonly List<string> played = new List<string>();

		/// <summary>Gives a clip a length, as the scene would.</summary>
		public void AddClip(AnimationClip c, string name) { c.name = name; clips[name] = c; }
		public AnimationClip GetClip(string name)
		{
			AnimationClip c;
			if (clip != null && clip.name == name) return clip;
			if (!clips.TryGetValue(name, out c)) clips[name] = c = new AnimationClip { name = name };
			return c;
		}

		public bool isPlaying { get { return playing != null && Engine.ms < endMs; } }
		public bool IsPlaying(string name) { return isPlaying && playing == name; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationClip c = GetClip(name);
			playing = name;
			endMs = Engine.ms + (long)System.Math.Round(c.length * 1000);
			played.Add(name);
			return true;
		}
		public void PlayQueued(string name)
		{
			long start = isPlaying ? endMs : Engine.ms;
			Play(name);
			endMs = start + (long)System.Math.Round(GetClip(name).length * 1000);
		}
		public void Stop() { playing = null; }
		public IEnumerator GetEnumerator() { return clips.Values.GetEnumerator(); }
	}

	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>The names of the clips played, in order.</summary>
		public readonly List<string> played = new List<string>();

		public void Play()
		{
			isPlaying = clip != null && loop;
			played.Add(clip != null ? clip.name : name);
		}
		public void PlayOneShot(AudioClip c) { played.Add(c != null ? c.name : ""); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
