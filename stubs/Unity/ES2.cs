// Replacement for Easy Save 2 (ES2), which is not served: each key is a file in
// Application.persistentDataPath holding the value as JSON. A key ending in "/" names a folder.
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
	static string PathOf(string key)
	{
		return Path.IsPathRooted(key) ? key : Path.Combine(Application.persistentDataPath, key);
	}

	public static bool Exists(string key)
	{
		string p = PathOf(key);
		return key.EndsWith("/") ? Directory.Exists(p) : File.Exists(p);
	}

	public static void Save<T>(T value, string key)
	{
		string p = PathOf(key);
		Directory.CreateDirectory(Path.GetDirectoryName(p));
		File.WriteAllText(p, JsonSerializer.Serialize(value));
	}

	public static T Load<T>(string key)
	{
		return JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(key)));
	}

	public static void Delete(string key)
	{
		string p = PathOf(key);
		if (key.EndsWith("/")) { if (Directory.Exists(p)) Directory.Delete(p, true); }
		else if (File.Exists(p)) File.Delete(p);
	}
}

public static class ES2FilenameData
{
	public static string GetPersistentPath() { return Application.persistentDataPath; }
}
