// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, Transform): plain C# objects with the lifecycle the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) { Engine.DontDestroyOnLoad(obj); }
		public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }
		public static T FindObjectOfType<T>() where T : Object { return (T)Engine.FindObjectOfType(typeof(T)); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		internal bool keep;                 // DontDestroyOnLoad
		internal Func<GameObject> builder;  // set on a prefab from Resources.Load
		readonly Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			_transform = new Transform();
			_transform.go = this;
			components.Add(_transform);
			if (inScene) Engine.roots.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy
		{
			get { return self && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			Engine.Reconcile(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component[] GetComponents(Type type) { return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			Component c = GetComponent(typeof(T));
			if (c != null) return (T)(object)c;
			foreach (Transform t in _transform.children)
			{
				T found = t.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		public bool enabled
		{
			get { return on; }
			set { if (on == value) return; on = value; Engine.Reconcile(go); }
		}
		public bool isActiveAndEnabled { get { return on && go.activeInHierarchy; } }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		/// <summary>
		/// World position is just the local one here: the parents' position, rotation and scale are
		/// ignored, unlike Unity, where position is the point in world space.
		/// </summary>
		public Vector3 position { get { return localPosition; } set { localPosition = value; } }

		public Transform parent { get { return _parent; } set { SetParent(value); } }
		public void SetParent(Transform p) { Engine.Reparent(this, p); }
		/// <summary>
		/// worldPositionStays is ignored. Because position equals localPosition here, the local
		/// values stay as they were, while Unity, given true, would change them to keep the world
		/// position.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays) { Engine.Reparent(this, p); }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
