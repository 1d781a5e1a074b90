using System;
using System.Collections;
using System.Collections.Generic;
using Parse;

/// <summary>
/// Finds, saves and overwrites the player's Parse records and reports through the delegates.
/// A load reports success (found), not found (no record) or fail (the query threw) apart. SaveData
/// writes over the record with the same UserID, or makes one. The reports reach the delegates on
/// the next frame, as the SDK's tasks ended after the call had returned: jParseManager hides the
/// login buttons after its loads, and jLoginManager's overwrite sends all three records before
/// the first answer uploads the guest's data.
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

	// The object id of the last record loaded or saved, per class.
	Dictionary<string, string> objectIds = new Dictionary<string, string>();

	public void CreateDataObjects() {
		objectIds.Clear();
	}

	public string GetObjectId(string className) {
		string id;
		return objectIds.TryGetValue(className, out id) ? id : string.Empty;
	}

	public void LoadData<T>(T obj, string key, string value) {
		load(typeof(T).Name, () => find(typeof(T).Name, key, value));
	}

	public void LoadData<T>(T obj, string objectId) {
		load(typeof(T).Name, () => ParseObject.GetQuery(typeof(T).Name).GetAsync(objectId).Result);
	}

	public void SaveData<T>(T obj) where T : ParseObject {
		ParseObject old = find(obj.ClassName, "UserID", obj["UserID"]);
		if (old != null) {
			obj.ObjectId = old.ObjectId;
		}
		obj.SaveAsync();
		objectIds[obj.ClassName] = obj.ObjectId;
	}

	public void isExistData<T>(T obj, string key, string value) {
		bool isExist = find(typeof(T).Name, key, value) != null;
		later(() => dataExist(isExist));
	}

	/// <summary>Writes the fresh object, keeping key = value, over the existing record.</summary>
	public void ChangeData<T>(T obj, string key, string value) where T : ParseObject {
		ParseObject old = find(obj.ClassName, key, value);
		if (old != null) {
			obj[key] = value;
			obj.ObjectId = old.ObjectId;
			obj.SaveAsync();
		}
		later(() => changeDelegate(obj.ClassName, old != null));
	}

	ParseObject find(string className, string key, object value) {
		return ParseObject.GetQuery(className).WhereEqualTo(key, value).FirstOrDefaultAsync().Result;
	}

	void load(string type, Func<ParseObject> query) {
		ParseObject found;
		try {
			found = query();
		} catch (Exception e) {
			UnityEngine.Debug.Log("LoadData " + type + " failed: " + e.Message);
			later(() => dataLoadFail(type, null));
			return;
		}
		if (found == null) {
			later(() => dataLoadNotFound(type, null));
		} else {
			objectIds[type] = found.ObjectId;
			later(() => dataLoadSuccess(type, found));
		}
	}

	static void later(Action report) {
		jParseManager.inst.StartCoroutine(nextFrame(report));
	}

	static IEnumerator nextFrame(Action report) {
		yield return null;
		report();
	}
}
