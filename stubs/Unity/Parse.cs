// Replacement for the Parse SDK's objects and queries (the SDK isn't served and its cloud can't be
// had): objects are kept as JSON files under GAME_CLOUD_DIR, one per class and object id. Calls
// complete at once, on the caller's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	/// <summary>
	/// Carries only a message in this stub; the Parse SDK's ParseException also carries an error
	/// code.
	/// </summary>
	public class ParseException : Exception
	{
		public ParseException(string message) : base(message) { }
	}

	public class ParseObject
	{
		Dictionary<string, object> data = new Dictionary<string, object>();

		public string ObjectId { get; set; }
		public string ClassName { get; private set; }

		public ParseObject(string className) { ClassName = className; }
		protected ParseObject() { ClassName = GetType().Name; }

		internal static string Root { get { return Path.GetFullPath(Engine.Setting("GAME_CLOUD_DIR", "cloud")); } }

		/// <summary>Values are kept as JSON gives them back: numbers, strings, List&lt;object&gt; and
		/// Dictionary&lt;string, object&gt;.</summary>
		public object this[string key]
		{
			get { return data[key]; }
			// A value goes through JSON as soon as it is set, so an int set here reads back as a
			// long. The SDK's object hands back the value it was given.
			set { data[key] = Plain(JsonSerializer.SerializeToElement(value)); }
		}

		public bool ContainsKey(string key) { return data.ContainsKey(key); }
		public IEnumerable<string> Keys { get { return data.Keys; } }

		public T Get<T>(string key)
		{
			object v = data[key];
			if (v is T) return (T)v;
			return (T)Convert.ChangeType(v, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
		}

		protected T GetProperty<T>([CallerMemberName] string propertyName = null)
		{
			return data.ContainsKey(propertyName) ? Get<T>(propertyName) : default(T);
		}

		protected void SetProperty<T>(T value, [CallerMemberName] string propertyName = null)
		{
			this[propertyName] = value;
		}

		static object Plain(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Plain(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Plain).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		/// <summary>Writes the object to its file; a new object gets an id first.</summary>
		public Task SaveAsync()
		{
			if (string.IsNullOrEmpty(ObjectId)) ObjectId = Guid.NewGuid().ToString("N").Substring(0, 10);
			string dir = Path.Combine(Root, ClassName);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, ObjectId + ".json"), JsonSerializer.Serialize(data));
			return Task.CompletedTask;
		}

		internal static T Read<T>(string className, string file) where T : ParseObject
		{
			var o = (T)Activator.CreateInstance(typeof(T), true);
			if (typeof(T) == typeof(ParseObject)) o.ClassName = className;
			o.ObjectId = Path.GetFileNameWithoutExtension(file);
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
				o.data = (Dictionary<string, object>)Plain(doc.RootElement.Clone());
			return o;
		}

		public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className); }
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly List<KeyValuePair<string, object>> equals = new List<KeyValuePair<string, object>>();

		public ParseQuery() : this(typeof(T).Name) { }
		internal ParseQuery(string className) { this.className = className; }

		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			var q = new ParseQuery<T>(className);
			q.equals.AddRange(equals);
			q.equals.Add(new KeyValuePair<string, object>(key, value));
			return q;
		}

		public Task<IEnumerable<T>> FindAsync()
		{
			string dir = Path.Combine(ParseObject.Root, className);
			IEnumerable<T> all = Directory.Exists(dir)
				? Directory.GetFiles(dir, "*.json").OrderBy(f => f).Select(f => ParseObject.Read<T>(className, f)).ToList()
				: new List<T>();
			// Values match when their string forms are equal, so a stored 5 matches "5" here,
			// unlike a Parse query, which also compares types.
			return Task.FromResult(all.Where(o => equals.All(kv => o.ContainsKey(kv.Key) && Equals(Convert.ToString(o[kv.Key]), Convert.ToString(kv.Value)))));
		}

		public Task<T> FirstOrDefaultAsync() { return Task.FromResult(FindAsync().Result.FirstOrDefault()); }

		/// <summary>The object with that id; a ParseException when there is none.</summary>
		public Task<T> GetAsync(string objectId)
		{
			string file = Path.Combine(ParseObject.Root, className, objectId + ".json");
			if (!File.Exists(file)) return Task.FromException<T>(new ParseException("Object not found."));
			return Task.FromResult(ParseObject.Read<T>(className, file));
		}
	}
}
