// Stand-in for UnityEngine's Object, GameObject, Component, Behaviour and MonoBehaviour (engine stub, written from the game's calls).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }
		public int GetInstanceID() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";
		internal Object ShallowCopy() => (Object)MemberwiseClone();

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);
		public override int GetHashCode() => GetInstanceID();

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null);
		public static void Destroy(Object obj) => PlayerLoop.DeferDestroy(obj);

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in PlayerLoop.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeValue = true, inScene, keepOnLoad;
		readonly Transform t;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type c in components) AddComponent(c);
		}

		internal GameObject(string name, bool scene)
		{
			this.name = name;
			t = new Transform { go = this };
			components.Add(t);
			inScene = scene;
			if (scene) PlayerLoop.objects.Add(this);
		}

		public Transform transform => t;
		public bool activeSelf => activeValue;
		public bool activeInHierarchy => activeValue && (t.p == null || t.p.gameObject.activeInHierarchy);
		public void SetActive(bool value) => PlayerLoop.ChangeActivation(this, () => activeValue = value);
		public void SetActiveRecursively(bool value) => PlayerLoop.ChangeActivation(this, () => SetAll(t, value));
		static void SetAll(Transform x, bool v) { x.gameObject.activeValue = v; foreach (Transform k in x.kids) SetAll(k, v); }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return t;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (inScene && activeInHierarchy) PlayerLoop.Awaken(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T found) return found;
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Messages reach every script of an active object, whatever the method's visibility.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script receives is silently ignored here, whereas Unity, with its
			// default options, logs an error for it.
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) if (!c.destroyed) PlayerLoop.Call(c, methodName, value);
		}

		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		// By name, or by path ("a/b", "/root/b"), among active scene objects.
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string path = rooted ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject g in PlayerLoop.objects)
			{
				if (!g.activeInHierarchy || g.name != first || (rooted && g.t.p != null)) continue;
				if (slash < 0) return g;
				Transform hit = g.t.Find(path.Substring(slash + 1));
				if (hit != null && hit.gameObject.activeInHierarchy) return hit.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public Animation animation => go.animation;
		public Renderer renderer => go.renderer;
		public Rigidbody rigidbody => go.rigidbody;

		// Engine components copy their own inner state here after Instantiate's memberwise clone.
		internal virtual void AfterClone() { }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (go != null && go.inScene && awoken && go.activeInHierarchy) PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			IEnumerator routine = PlayerLoop.Call(this, methodName, value) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}

		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; coroutines.Clear(); }

		internal override void AfterClone() { started = false; coroutines = new List<Coroutine>(); }
	}

	/// <summary>
	/// Yielding one here resumes the coroutine in the next frame's coroutine pass, whereas Unity
	/// resumes it at the end of the same frame.
	/// </summary>
	public sealed class WaitForEndOfFrame { }

	// A running coroutine: each step runs to the next yield. A yielded IEnumerator runs nested at
	// once; a yielded Coroutine is waited for; anything else waits one frame.
	public sealed class Coroutine
	{
		internal bool done;
		internal int startFrame;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		Coroutine waitingFor;

		internal Coroutine(IEnumerator routine)
		{
			startFrame = Time.frameCount;
			stack.Push(routine);
		}

		internal void Step()
		{
			while (!done)
			{
				if (waitingFor != null && !waitingFor.done) return;
				waitingFor = null;
				if (stack.Count == 0) { done = true; return; }
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { stack.Push(nested); continue; }
				if (cur is Coroutine other) waitingFor = other;
				return;
			}
		}
	}
}
