using UnityEngine;

/// <summary>
/// PlayerPrefs access for the login data, kept as PlayerPrefs keeps it.
/// </summary>
public static class SecurityPlayerPrefs {

	public static bool HasKey(string key) {
		return PlayerPrefs.HasKey(key);
	}

	public static int GetInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static string GetString(string key, string defaultValue) {
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}

	public static void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}
}
