// Stand-in for the Unity player's loop (scene objects, messages, frames, LoadLevel) and Instantiate's clone (engine stub, written from the game's calls).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static Action<string> SceneBuilder;
		public static event Action AfterUpdate;
		public static bool Quitted;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> AllObjects() => objects.ToArray();

		public static void Broadcast(string method, object arg = null)
		{
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed) g.SendMessage(method, arg);
		}

		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.p == null && !g.keepOnLoad) DestroyNow(g);
			Application.loadedLevelName = name;
			SceneBuilder?.Invoke(name);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (MonoBehaviour b in Live()) if (Runs(b) && !b.started) StartNow(b);
			// FixedUpdate runs exactly once per frame here (and not at all at timeScale 0),
			// whereas Unity runs it by a fixed timestep, zero or more times a frame. No LateUpdate
			// is sent after Update, where Unity would call it.
			if (Time.timeScale != 0) Run("FixedUpdate");
			Run("Update");
			foreach (MonoBehaviour b in Live())
			{
				foreach (Coroutine c in b.coroutines.ToArray())
					if (!c.done && c.startFrame != Time.frameCount && !b.destroyed) c.Step();
				b.coroutines.RemoveAll(c => c.done);
			}
			AfterUpdate?.Invoke();
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			Input.EndFrame();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		// Destroys everything, DontDestroyOnLoad objects too, and resets the player's state (tests call it between tests).
		public static void Clear()
		{
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.p == null) DestroyNow(g);
			objects.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			Input.Reset();
			Time.timeScale = 1;
			Quitted = false;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (c is MonoBehaviour m) list.Add(m);
			return list;
		}

		static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabledValue && b.go.activeInHierarchy;

		static void StartNow(MonoBehaviour b)
		{
			b.started = true;
			if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
		}

		static void Run(string method)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (!Runs(b)) continue;
				if (!b.started) StartNow(b);
				if (Runs(b)) Call(b, method);
			}
		}

		// Calls a script's method by name (any visibility, 0 or 1 parameter); exceptions reach the caller.
		internal static object Call(Component c, string name, object arg = null)
		{
			if (!(c is MonoBehaviour)) return null;
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type k = type; m == null && k != typeof(MonoBehaviour); k = k.BaseType)
					foreach (MethodInfo x in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (x.Name == name && x.GetParameters().Length <= 1) { m = x; break; }
				methods[(type, name)] = m;
			}
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static void Awaken(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabledValue && !c.destroyed && c.go.activeInHierarchy) Call(c, "OnEnable");
		}

		static void Subtree(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform k in t.kids) Subtree(k, list);
		}

		// Runs a change (SetActive, a new parent) and sends Awake/OnEnable/OnDisable to the objects whose activeInHierarchy changed.
		internal static void ChangeActivation(GameObject root, Action change)
		{
			List<GameObject> list = new List<GameObject>();
			Subtree(root.transform, list);
			bool[] before = new bool[list.Count];
			for (int i = 0; i < list.Count; i++) before[i] = list[i].activeInHierarchy;
			change();
			for (int i = 0; i < list.Count; i++)
			{
				GameObject g = list[i];
				if (!g.inScene || g.destroyed || g.activeInHierarchy == before[i]) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c.destroyed) continue;
					if (before[i]) Disable(c);
					else Awaken(c);
				}
			}
		}

		static void Disable(Component c)
		{
			if (c is Behaviour b && b.enabledValue && c.awoken) Call(c, "OnDisable");
			if (c is MonoBehaviour m) m.StopAllCoroutines();
		}

		internal static void DeferDestroy(Object o)
		{
			if ((object)o != null && !pendingDestroy.Contains(o)) pendingDestroy.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			// Destroying a Transform here destroys its GameObject, whereas Unity refuses and logs
			// an error.
			if (o is Transform tr) o = tr.gameObject;
			if (o is GameObject g)
			{
				List<GameObject> list = new List<GameObject>();
				Subtree(g.transform, list);
				foreach (GameObject x in list)
					foreach (Component c in x.components.ToArray()) End(c);
				foreach (GameObject x in list) { x.destroyed = true; objects.Remove(x); }
				g.transform.p?.kids.Remove(g.transform);
				g.transform.p = null;
			}
			else if (o is Component c)
			{
				End(c);
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void End(Component c)
		{
			if (c.destroyed) return;
			if (c.go.inScene && c.go.activeInHierarchy) Disable(c);
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
			if (c is MonoBehaviour m) m.coroutines.Clear();
		}
	}

	// Instantiate: a deep clone of the object's hierarchy into the scene; fields of the cloned
	// scripts that point inside the original hierarchy (alone, in arrays or lists) point to the clones.
	static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// The copy keeps the original's name, where Unity's Instantiate appends "(Clone)"
				// to it.
				Object copy = original.ShallowCopy();
				copy.destroyed = false;
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			GameObject root = Copy(src, null, map, made);
			root.name = src.name + "(Clone)";
			root.transform.lp = position ?? src.transform.position;
			root.transform.lr = rotation ?? src.transform.rotation;
			foreach (Object o in map.Values) if (o is Component c && !(c is Transform)) Remap(c, map);
			foreach (GameObject g in made)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) if (!c.destroyed) PlayerLoop.Awaken(c);
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject g = new GameObject(src.name, true) { tag = src.tag };
			g.activeValue = src.activeValue;
			made.Add(g);
			Transform t = g.transform;
			map[src] = g;
			map[src.transform] = t;
			t.lp = src.transform.lp;
			t.lr = src.transform.lr;
			t.ls = src.transform.ls;
			if (parent != null) { t.p = parent; parent.kids.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// Every field is copied here, private and unserialized ones included. Unity copies
				// only serialized fields and leaves the others at the values a newly made script
				// starts with.
				Component k = (Component)c.ShallowCopy();
				k.go = g;
				k.awoken = false;
				k.destroyed = false;
				k.AfterClone();
				g.components.Add(k);
				map[c] = k;
			}
			foreach (Transform kid in src.transform.kids) Copy(kid.gameObject, t, map, made);
			return g;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(c, n); }
					else if (v is Array a)
					{
						// Arrays and lists get new containers, but elements that are not engine
						// Objects stay shared with the original, where Unity gives serializable
						// class elements their own copies.
						Array b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++)
							if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object n)) b.SetValue(n, i);
						f.SetValue(c, b);
					}
					else if (v is IList l && v.GetType().IsGenericType)
					{
						IList nl = (IList)Activator.CreateInstance(v.GetType());
						foreach (object x in l) nl.Add(x is Object e && map.TryGetValue(e, out Object n) ? n : x);
						f.SetValue(c, nl);
					}
				}
		}
	}
}
