// The scenes and prefabs, built in code as the editor would have them: each builder adds the
// game's components (whose public fields are wired with children by the engine stand-in) and sets
// what the inspector would: states, array lengths, values, and the components the code gets.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("scLogo", Logo);
		Engine.RegisterScene("scBase", Base);
		Engine.RegisterScene("scIntro", Intro);
		Engine.RegisterScene("scStart", StartScene);
		Engine.RegisterScene("scMain", MainScene);
		MainPrefabs();
	}

	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	static T Add<T>(Transform parent, string name) where T : Component
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent);
		return g.AddComponent<T>();
	}

	static void Logo()
	{
		Add<jLogoManager>("jLogoManager");
	}

	/// <summary>The managers that live through scene loads, under jUIManager, which keeps itself.</summary>
	static void Base()
	{
		Transform root = Add<jUIManager>("jUIManager").transform;
		Add<jAudioManager>(root, "jAudioManager");
		Add<jUserData>(root, "jUserData");
		Add<jFishAndMaterialData>(root, "jFishAndMaterialData");
		Add<jParseManager>(root, "jParseManager");
		Add<jFadeIOManager>(root, "jFadeIOManager").object_Fade.SetActive(false);
		AddPopups(root);
	}

	static void Intro()
	{
		var intro = Add<jIntroManager>("jIntroManager");
		var anim = intro.object_Intro.AddComponent<Animation>();
		anim.AddClip(new AnimationClip { length = 2f }, "CloseIntro");
	}

	static void StartScene()
	{
		var button = new GameObject("jStartButton");
		button.AddComponent<UISprite>();
		button.AddComponent<UIButton>();
		button.AddComponent<jStartButton>();
		Add<jStartPadak>("jStartPadak");
		var backup = Add<jDataBackupManager>("jDataBackupManager");
		Hide(backup.object_DataBackup, backup.object_Reg, backup.object_Backup, backup.object_Restore);
	}

	// ---- helpers for the builders ----

	static GameObject Of(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

	/// <summary>Moves the wired children under parent, as the editor's hierarchy has them.</summary>
	static void Put(GameObject parent, params Object[] children)
	{
		foreach (Object c in children) Of(c).transform.SetParent(parent.transform);
	}

	static GameObject Child(GameObject parent, string name)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent.transform);
		return g;
	}

	/// <summary>An Animation with the named clips (1 s each).</summary>
	static Animation Anim(GameObject g, params string[] clips)
	{
		var anim = g.AddComponent<Animation>();
		foreach (string c in clips) anim.GetClip(c);
		return anim;
	}

	static void Hide(params Object[] objects)
	{
		foreach (Object o in objects) Of(o).SetActive(false);
	}
}
