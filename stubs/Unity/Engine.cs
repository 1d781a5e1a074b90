// Stand-in for the Unity engine's player loop, scene loading and Resources: a simulated clock that
// advances only when the host runs frames; scenes and prefabs are built by the host's registered
// builders. Settings come from environment variables (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FrameMs = 100;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<long, Object>> destroys = new List<KeyValuePair<long, Object>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static AsyncOperation pendingLoad;
		static string pendingScene;
		static int loading;

		public static long ms;
		public static int frame;
		public static string sceneName = "";
		public static string dataPath;
		public static SystemLanguage language;
		internal static System.Random random;

		public static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		/// <summary>Clears every object and reads the settings again.</summary>
		public static void Reset()
		{
			roots.Clear(); behaviours.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
			scenes.Clear(); prefabs.Clear();
			pendingLoad = null; pendingScene = null; loading = 0; ms = 0; frame = 0; sceneName = "";
			// Unlike Unity, where the platform picks this folder, it comes from GAME_DATA_DIR, or
			// else a folder named save resolved against the current working directory; an empty
			// variable counts as unset.
			dataPath = Path.GetFullPath(Setting("GAME_DATA_DIR", "save"));
			Directory.CreateDirectory(dataPath);
			SystemLanguage lang;
			language = Enum.TryParse(Setting("GAME_LANGUAGE", "English"), true, out lang) ? lang : SystemLanguage.English;
			int seed;
			random = int.TryParse(Setting("GAME_SEED", ""), out seed) ? new System.Random(seed) : new System.Random();
			PlayerPrefs.Load();
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }
		public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

		// ---- lifecycle ----

		internal static MethodInfo FindMethod(Type type, string name, int maxParams)
		{
			string key = type.FullName + ":" + name + ":" + maxParams;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= maxParams) { found = m; break; }
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a method by name as Unity's messages do; an exception is logged, as in Unity.</summary>
		public static object Call(object target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		internal static void Reconcile(GameObject g)
		{
			if (loading > 0 || g == null) return;
			Walk(g);
		}

		static void Walk(GameObject g)
		{
			if (g.destroyed) return;
			bool act = g.activeInHierarchy;
			foreach (Component c in g.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				if (act && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
				bool want = g.activeInHierarchy && b.on && !b.destroyed;
				if (want == b.live) continue;
				b.live = want;
				if (!want && !g.activeInHierarchy) StopRoutines(b, r => true);
				Call(b, want ? "OnEnable" : "OnDisable");
			}
			foreach (Transform t in g.transform.children.ToArray()) Walk(t.gameObject);
		}

		static void ReconcileAll() { foreach (GameObject g in roots.ToArray()) Reconcile(g); }

		internal static Component AddComponent(GameObject g, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = g;
			g.components.Add(c);
			if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			loading++;
			try { Wire(c); } finally { loading--; }
			Reconcile(g);
			return c;
		}

		/// <summary>
		/// Stands in for the editor's wiring: each public field of a UnityEngine.Object type that is
		/// still null gets a new child named after the field, carrying that type (a bare child for
		/// GameObject and Transform). A type already on the path to the root is not added again.
		/// Arrays and lists of objects become empty.
		/// </summary>
		static void Wire(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type ft = f.FieldType;
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(c) != null) continue;
				if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
					f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0]))
					f.SetValue(c, Activator.CreateInstance(ft));
				else if (ft == typeof(GameObject))
					f.SetValue(c, Child(c, f.Name));
				else if (ft == typeof(Transform))
					f.SetValue(c, Child(c, f.Name).transform);
				else if (typeof(Component).IsAssignableFrom(ft))
				{
					if (!ft.IsAbstract && !OnPath(c.transform, ft)) f.SetValue(c, Child(c, f.Name).AddComponent(ft));
				}
				else if (typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
				{
					var o = (Object)Activator.CreateInstance(ft);
					o.name = f.Name;
					f.SetValue(c, o);
				}
			}
		}

		static bool OnPath(Transform t, Type type)
		{
			for (; t != null; t = t.parent)
				if (t.gameObject.GetComponent(type) != null) return true;
			return false;
		}

		static GameObject Child(Component c, string name)
		{
			var g = new GameObject(name);
			Reparent(g.transform, c.transform);
			return g;
		}

		internal static void Reparent(Transform t, Transform p)
		{
			if (t._parent == p) return;
			if (t._parent != null) t._parent.children.Remove(t); else roots.Remove(t.gameObject);
			t._parent = p;
			if (p != null) p.children.Add(t); else roots.Add(t.gameObject);
			Reconcile(t.gameObject);
		}

		internal static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) g.keep = true;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in roots.ToArray())
			{
				Object found = FindIn(g, type);
				if (found != null) return found;
			}
			return null;
		}

		static Object FindIn(GameObject g, Type type)
		{
			if (!g.activeInHierarchy) return null;
			if (type == typeof(GameObject)) return g;
			Component c = g.GetComponent(type);
			if (c != null) return c;
			foreach (Transform t in g.transform.children.ToArray())
			{
				Object found = FindIn(t.gameObject, type);
				if (found != null) return found;
			}
			return null;
		}

		// ---- objects from prefabs, destroying ----

		internal static GameObject Prefab(string path)
		{
			Func<GameObject> build;
			if (!prefabs.TryGetValue(path, out build)) return null;
			// The result is not in any scene, holds only its Transform and is new on each call, so
			// GetComponent on it gives null until it is instantiated, unlike a Unity prefab asset,
			// which carries its components.
			return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { builder = build };
		}

		internal static Object Instantiate(Object original)
		{
			GameObject g = original as GameObject ?? (original as Component)?.gameObject;
			// Unity clones any object; here only an object that came from Resources.Load can be
			// instantiated, and anything else throws.
			if (g == null || g.builder == null) throw new NotSupportedException("Instantiate takes a prefab from Resources.Load");
			GameObject copy;
			loading++;
			// The copy is built afresh by the registered builder, so changes made to the loaded
			// prefab object are not carried into it, as they would be in Unity.
			try { copy = g.builder(); copy.name = g.name + "(Clone)"; } finally { loading--; }
			Reconcile(copy);
			return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
		}

		internal static void Destroy(Object o, float t)
		{
			if (o != null) destroys.Add(new KeyValuePair<long, Object>(ms + (long)Math.Round(t * 1000), o));
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			var g = o as GameObject;
			if (g != null)
			{
				foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in g.components.ToArray()) DestroyNow(c);
				g.destroyed = true;
				if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform); else roots.Remove(g);
				return;
			}
			var b = o as MonoBehaviour;
			if (b != null)
			{
				StopRoutines(b, r => true);
				invokes.RemoveAll(i => i.owner == (object)b);
				if (b.live) { b.live = false; Call(b, "OnDisable"); }
				if (b.awoken) Call(b, "OnDestroy");
				behaviours.Remove(b);
			}
			o.destroyed = true;
			var comp = o as Component;
			if (comp != null) comp.go.components.Remove(comp);
		}

		// ---- scenes ----

		internal static AsyncOperation RequestLoad(string name)
		{
			pendingScene = name;
			pendingLoad = new AsyncOperation();
			return pendingLoad;
		}

		/// <summary>The player quits: every object is destroyed (OnDisable, OnDestroy), as Unity does.</summary>
		public static void Quit() { foreach (GameObject g in roots.ToArray()) DestroyNow(g); }

		/// <summary>Destroys what isn't kept across loads and builds the scene now.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject g in roots.ToArray()) if (!g.keep) DestroyNow(g);
			sceneName = name;
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
			loading++;
			try { build(); } finally { loading--; }
			ReconcileAll();
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string method)
		{
			if (e == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var r = new Routine { owner = owner, method = method };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return new Coroutine { routine = r };
		}

		internal static void StopRoutines(MonoBehaviour owner, Predicate<Routine> match)
		{
			foreach (Routine r in routines.ToArray())
				if (r.owner == (object)owner && match(r)) { r.done = true; routines.Remove(r); }
		}

		static void Step(Routine r)
		{
			while (!r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); r.done = true; routines.Remove(r); return; }
				if (r.done) return;
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { r.done = true; routines.Remove(r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				r.wait = y;
				r.frame = frame;
				var w = y as WaitForSeconds;
				// The clock moves only in FrameMs steps, so a WaitForSeconds(0.25f) reached at ms
				// 1000 is due at 1250 and resumes in the first frame whose ms reaches that, 1300,
				// with no real time involved, unlike Unity.
				r.due = w != null ? ms + (long)Math.Round(w.seconds * 1000) : 0;
				return;
			}
		}

		static bool Ready(Routine r)
		{
			object y = r.wait;
			if (y is WaitForSeconds) return ms >= r.due;
			if (y is WaitForEndOfFrame) return false;
			if (y is Coroutine) return ((Coroutine)y).routine == null || ((Coroutine)y).routine.done;
			if (y is AsyncOperation) return ((AsyncOperation)y).isDone;
			return frame > r.frame;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = ms + (long)Math.Round(time * 1000), repeat = repeat });
		}

		// ---- the frame ----

		/// <summary>Runs one frame: time moves on by FrameMs, then Start, Update, invokes, coroutines,
		/// end of frame, destroys and a requested scene load.</summary>
		public static void Frame()
		{
			frame++;
			ms += FrameMs;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && !b.started && !b.destroyed)
				{
					b.started = true;
					var e = Call(b, "Start") as IEnumerator;
					if (e != null) StartRoutine(b, e, null);
				}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && b.started && !b.destroyed) Call(b, "Update");

			foreach (Invocation i in invokes.Where(i => i.due <= ms).OrderBy(i => i.due).ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.repeat > 0) i.due += (long)Math.Round(i.repeat * 1000); else invokes.Remove(i);
				if (i.owner.destroyed) continue;
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, i.method);
			}
			foreach (Routine r in routines.ToArray())
				if (!r.done && Ready(r)) Step(r);
			foreach (Routine r in routines.ToArray())
				if (!r.done && r.wait is WaitForEndOfFrame) Step(r);

			foreach (var d in destroys.Where(d => d.Key <= ms).ToArray())
			{
				destroys.Remove(d);
				DestroyNow(d.Value);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				AsyncOperation op = pendingLoad;
				pendingScene = null;
				LoadScene(name);
				op.isDone = true;
				op.progress = 1f;
			}
		}

		/// <summary>Sends OnApplicationPause to every live script, as the host's pause and resume do.</summary>
		public static void Pause(bool pause)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && !b.destroyed) Call(b, "OnApplicationPause", pause);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
		public float progress;
	}

	public static class Time
	{
		public static float time { get { return Engine.ms / 1000f; } }
		/// <summary>
		/// Fixed at 0.1 s per frame, whatever the host's real frame time, unlike Unity, where it
		/// measures the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameMs / 1000f; } }
		/// <summary>
		/// Follows the simulated clock and stands still between Frame calls, unlike Unity, where it
		/// follows real time since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
	}

	/// <summary>
	/// Only four languages; a GAME_LANGUAGE name outside them falls back to English, and the values
	/// differ from Unity's longer list.
	/// </summary>
	public enum SystemLanguage { English, Japanese, Korean, Unknown }

	public static class Application
	{
		public static string persistentDataPath { get { return Engine.dataPath; } }
		public static SystemLanguage systemLanguage { get { return Engine.language; } }
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>GameObject: the prefab the host registered under the path; TextAsset: the file
		/// Resources/&lt;path&gt;.xml beside the program; AudioClip: a blank clip named after the path.</summary>
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(GameObject)) return Engine.Prefab(path);
			// Any path gives a blank clip of length 0, unlike Unity, which gives null where no
			// clip exists.
			if (type == typeof(AudioClip)) return new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1) };
			if (type == typeof(TextAsset))
			{
				// Only a .xml file under Resources beside the program is found; Unity also loads
				// other text files such as .txt and .json.
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
				return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
			}
			return null;
		}
	}
}
