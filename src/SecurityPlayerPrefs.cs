/// <summary>
/// PlayerPrefs access for the login data.
/// </summary>
public static class SecurityPlayerPrefs {

	public static bool HasKey(string key) {
		return false;
	}

	public static int GetInt(string key, int defaultValue) {
		return defaultValue;
	}

	public static string GetString(string key, string defaultValue) {
		return defaultValue;
	}

	public static void SetInt(string key, int value) {
	}

	public static void SetString(string key, string value) {
	}
}
