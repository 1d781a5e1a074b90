using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;

/// <summary>
/// Reads a data file under Resources into a list of rows: one element per row, whose attributes are
/// put into the public fields of the same name. A missing file gives an empty list.
/// </summary>
public static class XmlParser {

	public static List<T> Read<T>(string path, bool isEncrypted, bool isExternal) where T : new() {
		List<T> rows = new List<T>();

		TextAsset asset = Resources.Load<TextAsset>(path);
		if (asset == null) {
			Debug.LogError("XmlParser : no data " + path);
			return rows;
		}

		foreach (XElement element in XDocument.Parse(asset.text).Root.Elements()) {
			T row = new T();
			foreach (XAttribute attribute in element.Attributes()) {
				FieldInfo field = typeof(T).GetField(attribute.Name.LocalName);
				if (field != null) {
					field.SetValue(row, Convert.ChangeType(attribute.Value, field.FieldType, CultureInfo.InvariantCulture));
				}
			}
			rows.Add(row);
		}
		return rows;
	}
}
