// Stand-in for the Unity engine's built-in components (Transform, Camera, Collider, Rigidbody,
// Renderer, Light, audio, particles), the trigger checks of Physics, WWW and PlayerPrefs.
// Headless: nothing is drawn or heard; audio only keeps time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		// Like Unity, a new parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space relativeTo) { position += relativeTo == Space.Self ? rotation * v : v; }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(euler);
			else rotation = Quaternion.Euler(euler) * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position, Vector3.up); }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.Live())
					if (go.active && go.tag == "MainCamera" && go.camera != null) return go.camera;
				return null;
			}
		}
		// Screen point (x, y) is world (camera.x + x, camera.y + y); the ray runs along the camera's forward.
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			// Unlike Unity, which projects the point through the camera's view and projection, the
			// screen offsets are added to world x and y one for one, and the camera's rotation
			// only sets the ray's direction.
			return new Ray(new Vector3(c.x + p.x, c.y + p.y, c.z), transform.forward);
		}
	}

	// An axis-aligned box around the object's position.
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public bool enabled = true;

		internal bool Live { get { return enabled && !destroyed && gameObject.active && gameObject.InScene; } }
		internal Vector3 Min { get { return transform.TransformPoint(center) - Extents; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + Extents; } }
		/// <summary>
		/// The box ignores the object's rotation, unlike a Unity box collider, which turns with its
		/// transform.
		/// </summary>
		Vector3 Extents { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }

		internal bool Overlaps(Collider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	// Marks an object whose collider overlaps are checked each tick.
	public class Rigidbody : Component { }

	public static class Physics
	{
		static readonly List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();

		internal static void Step()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Scene.Live())
				foreach (Collider c in go.Components<Collider>()) if (c.Live) all.Add(c);
			foreach (KeyValuePair<Collider, Collider> pair in touching.ToArray())
				if (!pair.Key.Live || !pair.Value.Live || !pair.Key.Overlaps(pair.Value))
				{
					touching.Remove(pair);
					Send(pair.Key, pair.Value, "OnTriggerExit");
				}
			foreach (Collider body in all)
			{
				if (body.GetComponent<Rigidbody>() == null) continue;
				foreach (Collider other in all)
				{
					if (other.gameObject == body.gameObject || !body.Live || !other.Live) continue;
					if (touching.Exists(p => (p.Key == body && p.Value == other) || (p.Key == other && p.Value == body))) continue;
					// isTrigger is never read: any overlap sends OnTriggerEnter, and its end sends
					// OnTriggerExit. Unity sends collision messages instead when neither collider
					// is a trigger.
					if (!body.Overlaps(other)) continue;
					touching.Add(new KeyValuePair<Collider, Collider>(body, other));
					Send(body, other, "OnTriggerEnter");
				}
			}
		}

		static void Send(Collider a, Collider b, string message)
		{
			if (a.Live) foreach (MonoBehaviour m in a.gameObject.Components<MonoBehaviour>()) Scene.Call(m, message, b, true);
			if (b.Live) foreach (MonoBehaviour m in b.gameObject.Components<MonoBehaviour>()) Scene.Call(m, message, a, true);
		}

		// The nearest enabled collider of an active object along the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Scene.Live())
				foreach (Collider c in go.Components<Collider>())
				{
					float t;
					if (c.Live && Hits(ray, c.Min, c.Max, out t) && t < best)
					{
						best = t;
						hit.collider = c;
						hit.point = ray.origin + ray.direction * t;
					}
				}
			return hit.collider != null;
		}

		static bool Hits(Ray ray, Vector3 min, Vector3 max, out float near)
		{
			near = 0;
			float far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				// near starts at 0, so a box that holds the ray's origin is hit at distance 0.
				// Unity's raycast does not detect a collider that its origin lies inside.
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			return near <= far;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void OnCloned() { material = new Material(material); }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Keeps time only: a clip "plays" for its length in game time.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float playingUntil = -1;
		public bool isPlaying { get { return playingUntil >= 0 && (loop || Time.time < playingUntil); } }
		public void Play() { playingUntil = clip == null ? -1 : Time.time + clip.length; }
		public void Stop() { playingUntil = -1; }
		/// <summary>
		/// Empty body: Unity plays the clip once, but here no playing time is kept for it.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot) { }
		internal override void OnCloned() { base.OnCloned(); playingUntil = -1; }
	}

	public struct Particle
	{
		public Vector3 position;
		public float energy;
	}

	public class ParticleSystem : Component
	{
		public int particleCount;
		public void Emit(int count) { particleCount += count; }
	}

	// Unity 3's legacy particles.
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public Particle[] particles = new Particle[0];
		public void Emit(int count) { Array.Resize(ref particles, particles.Length + count); }
	}

	// A Renderer, as in Unity: the object's renderer is its particle renderer.
	public class ParticleRenderer : Renderer
	{
	}

	// A real GET in the background through the proxy in http_proxy at its creation (none when
	// unset); game time waits for it: the answer, or the failure, is there when isDone is asked.
	public sealed class WWW
	{
		readonly Task<string> request;
		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			request = Task.Run(async () =>
			{
				using (HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new System.Net.WebProxy(proxy) }) { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = await client.GetAsync(url);
					response.EnsureSuccessStatusCode();
					return await response.Content.ReadAsStringAsync();
				}
			});
		}
		/// <summary>
		/// Blocks until the request ends and then always answers true. In Unity, isDone is false
		/// while the download runs, and it never waits.
		/// </summary>
		public bool isDone { get { ((IAsyncResult)request).AsyncWaitHandle.WaitOne(); return true; } }
		public string error { get { return !request.IsCompleted || request.Status == TaskStatus.RanToCompletion ? null : (request.Exception == null ? "The request timed out" : request.Exception.GetBaseException().Message); } }
	}

	// Kept in a plain text file, written at each change: the path in PLAYERPREFS, else playerprefs.txt.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedPath;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null && loadedPath == Path) return values;
				loadedPath = Path;
				values = new Dictionary<string, string>();
				if (File.Exists(loadedPath))
					foreach (string line in File.ReadAllLines(loadedPath))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return values;
			}
		}

		/// <summary>
		/// Each change rewrites the whole file, unlike Unity, which writes to disk only on Save or
		/// when the application quits.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(Path, lines);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int i;
			return HasKey(key) && int.TryParse(Values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue)
		{
			float f;
			return HasKey(key) && float.TryParse(Values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
	}
}
