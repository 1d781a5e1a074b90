using System.Collections.Generic;

/// <summary>
/// Reads a data file under Resources into a list of rows.
/// </summary>
public static class XmlParser {

	public static List<T> Read<T>(string path, bool isEncrypted, bool isExternal) {
		return new List<T>();
	}
}
