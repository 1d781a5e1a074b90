using System;
using Parse;

/// <summary>
/// Finds, saves and overwrites the player's Parse records and reports through the delegates.
/// </summary>
public class BecomeParseServer {

	public delegate void parseDelegate(string type, ParseObject obj);

	public static parseDelegate dataLoadSuccess;
	public static parseDelegate dataLoadFail;
	public static parseDelegate dataLoadNotFound;

	public static Action<bool> dataExist;
	public static Action<string, bool> changeDelegate;

	private static BecomeParseServer instance;

	public static BecomeParseServer Instance {
		get {
			if (instance == null) {
				instance = new BecomeParseServer();
			}
			return instance;
		}
	}

	public void CreateDataObjects() {
	}

	public string GetObjectId(string className) {
		return string.Empty;
	}

	public void LoadData<T>(T obj, string key, string value) {
	}

	public void LoadData<T>(T obj, string objectId) {
	}

	public void SaveData<T>(T obj) {
	}

	public void isExistData<T>(T obj, string key, string value) {
	}

	public void ChangeData<T>(T obj, string key, string value) {
	}
}
