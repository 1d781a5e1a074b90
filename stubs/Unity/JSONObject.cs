// Replacement for the JSONObject library (not served): a small JSON tree parsed and written with
// System.Text.Json. Only the members the game calls.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.OBJECT;
	public List<string> keys = new List<string>();
	public List<JSONObject> list = new List<JSONObject>();
	public string str;
	public double n;
	public bool b;

	public JSONObject() { }

	/// <summary>Text that doesn't parse gives a NULL object.</summary>
	public JSONObject(string json, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		try
		{
			// maxDepth, storeExcessLevels and strict are ignored and the text is read to any
			// depth, unlike the library, where maxDepth limits how deep nesting is parsed.
			using (JsonDocument doc = JsonDocument.Parse(json)) Fill(doc.RootElement);
		}
		catch (JsonException) { type = Type.NULL; }
	}

	JSONObject(JsonElement e) { Fill(e); }

	void Fill(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				type = Type.OBJECT;
				foreach (JsonProperty p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
				break;
			case JsonValueKind.Array:
				type = Type.ARRAY;
				foreach (JsonElement i in e.EnumerateArray()) list.Add(new JSONObject(i));
				break;
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
			case JsonValueKind.True: case JsonValueKind.False: type = Type.BOOL; b = e.GetBoolean(); break;
			default: type = Type.NULL; break;
		}
	}

	/// <summary>The field's value, or null when the object has no such field.</summary>
	public JSONObject GetField(string name)
	{
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	public void AddField(string name, string val)
	{
		type = Type.OBJECT;
		keys.Add(name);
		list.Add(new JSONObject { type = Type.STRING, str = val });
	}

	public override string ToString()
	{
		var sb = new StringBuilder();
		Write(sb);
		return sb.ToString();
	}

	void Write(StringBuilder sb)
	{
		switch (type)
		{
			case Type.OBJECT:
				sb.Append('{');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) sb.Append(',');
					sb.Append(JsonSerializer.Serialize(keys[i])).Append(':');
					list[i].Write(sb);
				}
				sb.Append('}');
				break;
			case Type.ARRAY:
				sb.Append('[');
				for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); list[i].Write(sb); }
				sb.Append(']');
				break;
			case Type.STRING: sb.Append(JsonSerializer.Serialize(str)); break;
			case Type.NUMBER: sb.Append(n.ToString(System.Globalization.CultureInfo.InvariantCulture)); break;
			case Type.BOOL: sb.Append(b ? "true" : "false"); break;
			default: sb.Append("null"); break;
		}
	}
}
