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
	}

	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	static void Logo()
	{
		Add<jLogoManager>("jLogoManager");
	}

	static void Base() { }

	static void Intro() { }

	static void StartScene() { }

	static void MainScene() { }
}
