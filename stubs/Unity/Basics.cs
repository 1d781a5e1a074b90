// Stand-ins for Unity's small value types and services: Vector3, Quaternion, Color, Mathf, Random
// (seeded by GAME_SEED), Debug (to standard error), Screen, SystemInfo, PlayerPrefs (a file in the
// data folder) and the inspector's HeaderAttribute.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact, unlike Unity, whose == counts two vectors equal when their difference is within a
		/// tiny epsilon.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		/// <summary>
		/// Exact per channel, unlike Unity, which compares colors with that same small epsilon.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public sealed class HeaderAttribute : Attribute
	{
		/// <summary>
		/// Drops the text, which Unity keeps in the attribute's header field.
		/// </summary>
		public HeaderAttribute(string header) { }
	}

	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		/// <summary>
		/// With min above max this gives min, where Unity can give max: Clamp(5, 3, 1) is 3 here
		/// and 1 in Unity.
		/// </summary>
		public static int Clamp(int v, int min, int max) { return Math.Max(min, Math.Min(max, v)); }
		public static float Clamp(float v, float min, float max) { return Math.Max(min, Math.Min(max, v)); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static int FloorToInt(float v) { return (int)Math.Floor(v); }
		public static int CeilToInt(float v) { return (int)Math.Ceiling(v); }
		public static int RoundToInt(float v) { return (int)Math.Round(v, MidpointRounding.ToEven); }
	}

	public static class Random
	{
		/// <summary>An int from min up to but not including max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : Engine.random.Next(min, max); }
		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)Engine.random.NextDouble() * (max - min); }
		/// <summary>
		/// Never 1 here, as NextDouble stays below 1, while Unity's value can be 1.
		/// </summary>
		public static float value { get { return (float)Engine.random.NextDouble(); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		/// <summary>
		/// Fixed, where Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class SystemInfo
	{
		/// <summary>Stable for a data folder: derived from its full path.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Engine.dataPath));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	/// <summary>Kept in PlayerPrefs.json in the data folder, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string FilePath { get { return Path.Combine(Engine.dataPath, "PlayerPrefs.json"); } }

		internal static void Load()
		{
			values = File.Exists(FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
				: new Dictionary<string, string>();
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Engine.dataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			string v; int i;
			// Every value is kept as a string here, so a key set by SetString to "5" reads back as
			// 5, while Unity keeps the types apart and gives the default.
			return values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v; float f;
			return values.TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return values.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
		public static void DeleteAll()
		{
			values.Clear();
			if (File.Exists(FilePath)) File.Delete(FilePath);
		}
	}
}
