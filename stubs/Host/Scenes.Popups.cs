// The popups that live through scene loads (dialogue, simple popup), built under scBase's root.
using UnityEngine;

public static partial class Scenes
{
	static void AddPopups(Transform root)
	{
	}
}
