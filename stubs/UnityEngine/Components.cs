// Stand-in for UnityEngine's built-in components and assets (Rigidbody, colliders, Animation, Renderer, Material, textures, audio, Camera, lightmaps): plain holders, nothing rendered or simulated (engine stub, written from the game's calls).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic;
		public float mass = 1, drag, angularDrag = 0.05f;
		public void AddForce(Vector3 force) { velocity += force / mass; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, weight, length = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float normalizedTime { get => length == 0 ? 0 : time / length; set => time = value * length; }
	}

	// Clips are blank: a state exists for any name asked for; playing is only recorded.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public WrapMode wrapMode;
		public bool playAutomatically = true;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
				return s;
			}
		}

		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		public bool Play() => playing != null && Play(playing);

		public bool Play(string name)
		{
			Stop();
			AnimationState s = this[name];
			s.enabled = true;
			s.weight = 1;
			playing = name;
			return true;
		}

		public void CrossFade(string name) => CrossFade(name, 0.3f);

		public void CrossFade(string name, float fadeLength)
		{
			if (playing == name) return;
			Play(name);
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; }
			playing = null;
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			s.enabled = false;
			s.time = 0;
			if (playing == name) playing = null;
		}

		internal override void AfterClone()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> e in states)
				copy[e.Key] = new AnimationState { name = e.Value.name, speed = e.Value.speed, time = e.Value.time, weight = e.Value.weight, length = e.Value.length, enabled = e.Value.enabled, wrapMode = e.Value.wrapMode };
			states = copy;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
		public int lightmapIndex = -1;
		public Vector4 lightmapTilingOffset = new Vector4(1, 1, 0, 0);

		public Material material
		{
			get { if (materials.Length == 0) materials = new[] { new Material() }; return materials[0]; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}

		public Material sharedMaterial { get => material; set => material = value; }
		public Material[] sharedMaterials { get => materials; set => materials = value; }
		internal override void AfterClone() { materials = (Material[])materials.Clone(); }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public TextureFormat format = TextureFormat.RGBA32;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		// Nothing is rendered, so there is no picture to encode.
		public byte[] EncodeToPNG() => new byte[0];
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying => playing && clip != null;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth, orthographicSize = 5;
		public bool orthographic;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
		public float[] layerCullDistances = new float[32];
		public float aspect => (float)Screen.width / Screen.height;

		// The enabled camera tagged or named MainCamera, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject g in PlayerLoop.objects)
				{
					if (!g.activeInHierarchy) continue;
					Camera c = g.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (g.tag == "MainCamera" || g.name == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public static Camera mainCamera => main;
	}

	public class LightProbes : Object { }

	public class LightmapData
	{
		public Texture2D lightmapFar, lightmapNear;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
		public static LightProbes lightProbes;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) { }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider == null ? null : collider.transform;
		public Rigidbody rigidbody => collider == null ? null : collider.GetComponent<Rigidbody>();
	}

	// Rays against the enabled BoxColliders of active objects (boxes oriented and scaled by their transforms).
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) =>
			Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity) =>
			Raycast(origin, direction, out RaycastHit _, maxDistance);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			bool hit = false;
			foreach (GameObject g in PlayerLoop.objects)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					if (!(c is BoxCollider box) || !box.enabled) continue;
					Transform t = g.transform;
					Vector3 o = t.InverseTransformPoint(origin), d = t.InverseTransformPoint(origin + dir) - o;
					Vector3 min = box.center - box.size * 0.5f, max = box.center + box.size * 0.5f;
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					int axis = 0;
					bool miss = false;
					for (int i = 0; i < 3 && !miss; i++)
					{
						if (Mathf.Abs(d[i]) < 1e-9f) { miss = o[i] < min[i] || o[i] > max[i]; continue; }
						float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
						if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
						if (t1 > near) { near = t1; axis = i; }
						if (t2 < far) far = t2;
						miss = near > far;
					}
					if (miss || near < 0 || near > maxDistance || (hit && near >= hitInfo.distance)) continue;
					Vector3 n = Vector3.zero;
					n[axis] = d[axis] > 0 ? -1 : 1;
					hitInfo = new RaycastHit { point = origin + dir * near, normal = t.TransformDirection(n), distance = near, collider = box };
					hit = true;
				}
			}
			return hit;
		}
	}
}
