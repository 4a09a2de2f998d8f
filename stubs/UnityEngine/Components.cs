// Stand-in for UnityEngine's built-in components and assets (Rigidbody, colliders, Animation, Renderer, Material, textures, audio, Camera, lightmaps): plain holders, nothing rendered or simulated (engine stub, written from the game's calls).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		/// <summary>
		/// Values are only stored here. No physics step moves the object or applies gravity, unlike
		/// Unity.
		/// </summary>
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationState
	{
		public float speed = 1;
	}

	// Clips are blank: a state exists for any name asked for; playing is only recorded.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		/// <summary>
		/// Always returns true and only records the name. Unity returns false when the Animation
		/// has no clip of that name.
		/// </summary>
		public bool Play(string name)
		{
			playing = name;
			return true;
		}

		public void CrossFade(string name, float fadeLength)
		{
			if (playing == name) return;
			Play(name);
		}

		internal override void AfterClone()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> e in states)
				copy[e.Key] = new AnimationState { speed = e.Value.speed };
			states = copy;
		}
	}

	public class Renderer : Component
	{
		public int lightmapIndex = -1;
		public Vector4 lightmapTilingOffset = new Vector4(1, 1, 0, 0);
	}

	public class Material : Object
	{
		public Material() { }

		/// <summary>
		/// Does nothing here, whereas Unity sets the named texture's offset on the material.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { }
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		// Nothing is rendered, so there is no picture to encode.
		public byte[] EncodeToPNG() => new byte[0];
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying => playing && clip != null;
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public float[] layerCullDistances = new float[32];

		// The enabled camera tagged or named MainCamera, else the first enabled camera.
		public static Camera main
		{
			// Unity goes by the MainCamera tag alone and gives null when no enabled camera has it.
			// The name match and the first-camera fallback exist only in this stub.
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
		public Texture2D lightmapFar;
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
		public float distance;
		public Collider collider;
	}

	// Rays against the enabled BoxColliders of active objects (boxes oriented and scaled by their transforms).
	public static class Physics
	{
		/// <summary>
		/// Only BoxColliders count here, while Unity's Raycast tests every collider type.
		/// </summary>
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
					bool miss = false;
					for (int i = 0; i < 3 && !miss; i++)
					{
						if (Mathf.Abs(d[i]) < 1e-9f) { miss = o[i] < min[i] || o[i] > max[i]; continue; }
						float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
						if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
						if (t1 > near) near = t1;
						if (t2 < far) far = t2;
						miss = near > far;
					}
					if (miss || near < 0 || near > maxDistance || (hit && near >= hitInfo.distance)) continue;
					hitInfo = new RaycastHit { distance = near, collider = box };
					hit = true;
				}
			}
			return hit;
		}
	}
}
