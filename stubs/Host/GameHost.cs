// The program's start, standing in for the Unity player: it registers the scenes and prefabs
// (Scenes.cs builds them in code, as the editor would have them), loads scLogo and reads console
// commands, running frames of 0.1 s on the simulated clock only when told to wait.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads console lines until input ends or quit is given, handing each to Run, which acts on the
/// first word. A call looks first for an active object of that name, then for the first active
/// component whose type has that name, and only then for a non-component class with a static
/// method. The args are converted to the method's parameter types, and missing args take their
/// defaults. Active objects are visited depth first in hierarchy order, and inactive ones hide
/// their whole subtree.
/// </summary>
public class GameHost
{
	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		var host = new GameHost();
		string line;
		while ((line = Console.ReadLine()) != null && host.Run(line, Console.Out))
			Console.Out.Flush();
		Engine.Quit();
	}

	public GameHost()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene("scLogo");
	}

	/// <summary>Runs one command line; false after quit.</summary>
	public bool Run(string line, TextWriter output)
	{
		List<string> words = Split(line);
		if (words.Count == 0) return true;
		switch (words[0])
		{
			case "call":
				if (words.Count < 3) output.WriteLine("usage: call <target> <method> [args]");
				else Call(words[1], words[2], words.Skip(3).ToList(), output);
				break;
			case "wait":
				float seconds;
				if (words.Count < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { output.WriteLine("usage: wait <seconds>"); break; }
				for (long n = (long)Math.Round(seconds * 1000 / Engine.FrameMs); n > 0; n--) Engine.Frame();
				break;
			case "show":
				Show(words.Count > 1 ? words[1] : null, output);
				break;
			case "pause": Engine.Pause(true); break;
			case "resume": Engine.Pause(false); break;
			case "quit": return false;
			default: output.WriteLine("unknown command: " + words[0] + " (call, wait, show, pause, resume, quit)"); break;
		}
		return true;
	}

	/// <summary>Words split at spaces; "double quotes" keep spaces; a word starting with # starts a comment.</summary>
	static List<string> Split(string line)
	{
		var words = new List<string>();
		var sb = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"') { quoted = !quoted; any = true; continue; }
			if (c == '#' && !quoted && !any) break;
			if (char.IsWhiteSpace(c) && !quoted)
			{
				if (any) words.Add(sb.ToString());
				sb.Clear(); any = false;
				continue;
			}
			sb.Append(c); any = true;
		}
		if (any) words.Add(sb.ToString());
		return words;
	}

	static IEnumerable<GameObject> Active()
	{
		var stack = new Stack<GameObject>(Engine.Roots.Reverse());
		while (stack.Count > 0)
		{
			GameObject g = stack.Pop();
			if (!g.activeInHierarchy) continue;
			yield return g;
			foreach (Transform t in g.transform.Cast<Transform>().Reverse()) stack.Push(t.gameObject);
		}
	}

	static GameObject FindActive(string name) { return Active().FirstOrDefault(g => g.name == name); }

	/// <summary>A tap: the method found by name on the target (a GameObject's name, or a component
	/// type's name), private ones too, as Unity's SendMessage does; or a static method of a class of
	/// that name. A returned value is printed.</summary>
	static void Call(string target, string method, List<string> args, TextWriter output)
	{
		IEnumerable<Component> candidates;
		GameObject go = FindActive(target);
		if (go != null) candidates = go.GetComponents(typeof(Component));
		else candidates = Active().SelectMany(g => g.GetComponents(typeof(Component))).Where(c => c.GetType().Name == target).Take(1);
		Type staticType = candidates.Any() ? null : AppDomain.CurrentDomain.GetAssemblies()
			.Select(a => a.GetType(target)).FirstOrDefault(t => t != null && !typeof(Component).IsAssignableFrom(t));
		foreach (object c in staticType != null ? new object[] { null } : candidates.ToArray<object>())
		{
			MethodInfo m = FindMethod(staticType ?? c.GetType(), method, args.Count);
			if (m == null || (c == null && !m.IsStatic)) continue;
			object[] values;
			try { values = m.GetParameters().Select((p, i) => Convert(p, i < args.Count ? args[i] : null)).ToArray(); }
			catch (Exception e) { output.WriteLine("call: " + e.Message); return; }
			object result;
			try { result = m.Invoke(c, values); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); output.WriteLine("call: " + e.InnerException.Message); return; }
			if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			else if (m.ReturnType != typeof(void)) output.WriteLine("= " + Format(result));
			// Only the first component with a matching method is called, unlike Unity's
			// SendMessage, which calls the method on every MonoBehaviour of the object.
			return;
		}
		output.WriteLine(candidates.Any() || staticType != null ? "call: no method " + method + " on " + target : "call: no active object or component named " + target);
	}

	static MethodInfo FindMethod(Type type, string name, int argCount)
	{
		for (Type t = type; t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				ParameterInfo[] ps = m.GetParameters();
				// Takes the first method with that name whose argument count fits, searching the
				// derived type before its base types, so with overloads the choice follows
				// declaration order.
				if (m.Name == name && ps.Length >= argCount && ps.Count(p => !p.IsOptional) <= argCount) return m;
			}
		return null;
	}

	static object Convert(ParameterInfo p, string word)
	{
		Type t = p.ParameterType;
		if (word == null) return p.HasDefaultValue ? p.DefaultValue : (t.IsValueType ? Activator.CreateInstance(t) : null);
		if (word.StartsWith("@"))
		{
			GameObject g = FindActive(word.Substring(1));
			if (g == null) throw new ArgumentException("no active object named " + word.Substring(1));
			if (t == typeof(GameObject) || t == typeof(object)) return g;
			return g.GetComponent(t);
		}
		if (t.IsEnum) return Enum.Parse(t, word);
		if (t == typeof(string) || t == typeof(object)) return word;
		return System.Convert.ChangeType(word, t, CultureInfo.InvariantCulture);
	}

	static string Format(object value)
	{
		if (value == null) return "null";
		var map = value as IDictionary;
		if (map != null) return string.Join(", ", map.Keys.Cast<object>().Select(k => k + ":" + Format(map[k])));
		if (value is IEnumerable && !(value is string)) return string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format));
		if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
		return value.ToString();
	}

	/// <summary>The active objects as an indented tree, with each label's text and sprite's name.</summary>
	static void Show(string name, TextWriter output)
	{
		output.WriteLine("scene: " + Engine.sceneName);
		IEnumerable<GameObject> tops = Engine.Roots.Where(g => g.activeInHierarchy);
		if (name != null)
		{
			GameObject g = FindActive(name);
			if (g == null) { output.WriteLine("no active object named " + name); return; }
			tops = new[] { g };
		}
		foreach (GameObject g in tops) ShowTree(g, 0, output);
	}

	static void ShowTree(GameObject g, int depth, TextWriter output)
	{
		if (!g.activeInHierarchy) return;
		var sb = new StringBuilder(new string(' ', depth * 2)).Append(g.name);
		Vector3 at = g.transform.localPosition;
		if (at != Vector3.zero) sb.Append(" at (").Append(at.x).Append(", ").Append(at.y).Append(')');
		UILabel label = g.GetComponent<UILabel>();
		if (label != null) sb.Append(" \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
		UISprite sprite = g.GetComponent<UISprite>();
		if (sprite != null) sb.Append(" [").Append(sprite.spriteName).Append(']');
		UIInput input = g.GetComponent<UIInput>();
		if (input != null) sb.Append(" <").Append(input.value).Append('>');
		AudioSource audio = g.GetComponent<AudioSource>();
		if (audio != null && audio.played.Count > 0) sb.Append(" (played ").Append(audio.played[audio.played.Count - 1]).Append(')');
		Animation anim = g.GetComponent<Animation>();
		if (anim != null && anim.isPlaying) sb.Append(" (playing ").Append(anim.played[anim.played.Count - 1]).Append(')');
		output.WriteLine(sb.ToString());
		foreach (Transform t in g.transform) ShowTree(t.gameObject, depth + 1, output);
	}
}
