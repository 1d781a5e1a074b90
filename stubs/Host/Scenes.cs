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
		var start = Add<jStartManager>("jStartManager");
		GameObject button = start.object_Start;
		button.name = "jStartButton";
		button.AddComponent<UISprite>();
		button.AddComponent<UIButton>();
		button.AddComponent<jStartButton>();
		Add<jStartPadak>(button.transform, "jStartPadak");
		foreach (string b in new[] { "Button_GPG", "Button_GameCenter", "Button_Facebook", "Button_Guest" }) Child(start.object_LoginButtons, b);
		Put(start.object_Buttons, button, start.object_Name, start.object_LoginButton);
		Child(start.object_Buttons, "Button_Backup");
		Child(start.object_Buttons, "Button_Letters");
		Put(start.object_Name, start.input_Name);
		Child(start.gameObject, "Button_Restore");
		var backup = start.dataBackupManager;
		Put(backup.object_DataBackup, backup.object_Reg, backup.object_Backup, backup.object_Restore);
		Put(backup.object_Reg, backup.input_Reg_Id, backup.input_Reg_Pw1, backup.input_Reg_Pw2);
		Put(backup.object_Backup, backup.label_Backup_Id, backup.label_Backup_LastTime);
		Put(backup.object_Restore, backup.input_Restore_Id, backup.input_Restore_Pw);
		Hide(start.object_LoginButtons, start.object_Buttons, start.object_LoginButton, start.object_Name,
			backup.object_DataBackup, backup.object_Reg, backup.object_Backup, backup.object_Restore);
		StartPrefabs();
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
