// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the scripts call, and
// the frame a host runs (Engine.Step). No renderer; no physics but gravity, forces, box overlaps and rays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 down => new(0, -1, 0);
		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion {}

	public record struct Color(float r, float g, float b, float a) {
		public static Color white = new(1, 1, 1, 1), black = new(0, 0, 0, 1);
	}

	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The copy keeps the original's name exactly, unlike Unity, which adds (Clone) to it.
			GameObject o = (GameObject)original, c = new GameObject(o.name) { tag = o.tag };
			c.components = o.components.Select(k => (Component)k.MemberwiseClone()).ToList();
			foreach (Component k in c.components)
				foreach (FieldInfo f in k.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
					object v = f.GetValue(k);
					int i = o.components.IndexOf(v as Component);
					if (v == o) f.SetValue(k, c);
					else if (i >= 0) f.SetValue(k, c.components[i]);
				}
			c.transform.position = position;
			c.transform.rotation = rotation;
			return c;
		}

		public static void Destroy(Object obj, float t = 0) { Engine.doomed.Add(((GameObject)obj, Engine.time + t)); }
	}

	public class GameObject : Object {
		public string tag;
		internal List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		T Get<T>() where T : Component => (T)gameObject.GetComponent(typeof(T));
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => Get<Rigidbody>();
		public AudioSource audio => Get<AudioSource>();
		public GUIText guiText => gameObject.guiText;
		public Renderer renderer => Get<Renderer>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new(1, 1, 1);
		/// <summary>
		/// Here these are plain fields, set by hand and never tied to rotation; in Unity they are
		/// worked out from the rotation, and setting one turns the object.
		/// </summary>
		public Vector3 right = new(1, 0, 0), up = new(0, 1, 0), forward = new(0, 0, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) {
			Job j = new Job { owner = this, routine = routine, due = Engine.time };
			Engine.jobs.Add(j);
			j.Run();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(Repeat(methodName, time, repeatRate)); }

		IEnumerator Repeat(string methodName, float time, float repeatRate) {
			for (float wait = time; ; wait = repeatRate) {
				yield return new WaitForSeconds(wait);
				Engine.Send(this, methodName);
			}
		}
	}

	class Job {
		public MonoBehaviour owner;
		public IEnumerator routine;
		public float due;

		public void Run() {
			if (Engine.objects.Contains(owner.gameObject) && routine.MoveNext()) due += (routine.Current as WaitForSeconds)?.seconds ?? 0;
			else Engine.jobs.Remove(this);
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Material { public Color color; }
	public class Renderer : Component { public Material material = new(); }
	public class TextMesh : Component { public string text; }

	public class GUIText : Behaviour {
		public string text;
		public Material material = new();
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + clip.name); }
	}

	public class ParticleEmitter : Component { public bool emit; }

	public class ParticleSystem : Component {
		public void Play() { Console.WriteLine("Play " + gameObject.name); }
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public Vector3 velocity;
		internal Vector3 force;
		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z, ForceMode mode) { velocity += new Vector3(x, y, z); }
	}

	public class Collider : Component {
		internal bool Overlaps(Collider c) {
			for (int i = 0; i < 3; i++)
				if (Math.Abs(transform.position[i] - c.transform.position[i]) * 2 >= transform.localScale[i] + c.transform.localScale[i]) return false;
			return true;
		}
	}

	public class Collision { public GameObject gameObject; }
	public record struct Ray(Vector3 origin, Vector3 direction);
	public struct RaycastHit { public Vector3 point; public Collider collider; }

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity) {
			hit = default;
			foreach (Collider c in Engine.All<Collider>()) {
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i], p = c.transform.position[i], s = c.transform.localScale[i] / 2;
					near = Math.Max(near, Math.Min((p - s - o) / d, (p + s - o) / d));
					far = Math.Min(far, Math.Max((p - s - o) / d, (p + s - o) / d));
				}
				if (near <= far) hit = new RaycastHit { point = ray.origin + ray.direction * (maxDistance = near), collider = c };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour {
		public static Camera main => Engine.All<Camera>().FirstOrDefault();
		public Ray ScreenPointToRay(Vector3 point) => new(transform.position + transform.right * point.x + transform.up * point.y, transform.forward);
	}

	public static class Input {
		public static bool button;
		internal static bool last;
		public static Vector3 mousePosition;
		/// <summary>
		/// The button index is ignored, so every index reads the one button, whereas Unity tells
		/// the mouse buttons apart.
		/// </summary>
		public static bool GetMouseButton(int b) => button;
		public static bool GetMouseButtonDown(int b) => button && !last;
	}

	/// <summary>
	/// It is fixed at 0.02 for every frame here, where Unity measures how long each frame took.
	/// </summary>
	public static class Time { public static float deltaTime = 0.02f; }

	public static class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application {
		public static void LoadLevel(string name) { Console.WriteLine("LoadLevel " + name); Engine.level = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new();
		public static int GetInt(string key) => prefs.GetValueOrDefault(key);
		/// <summary>
		/// Unlike Unity's, SetInt also prints the key and value, and the store lives only in memory
		/// for the run.
		/// </summary>
		public static void SetInt(string key, int value) { prefs[key] = value; Console.WriteLine("SetInt " + key + " " + value); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// The host's side: the live objects, the builder of a level by its name, and one frame.
	public static class Engine {
		public static List<GameObject> objects = new();
		public static Action<string> build;
		internal static string level;
		internal static float time;
		internal static List<Job> jobs = new();
		internal static List<(GameObject obj, float due)> doomed = new();
		static HashSet<MonoBehaviour> started = new();
		static HashSet<(Collider, Collider)> touching = new();

		internal static List<T> All<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();

		internal static void Send(MonoBehaviour b, string message, params object[] args) {
			if (b.GetType().GetMethod(message)?.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
		}

		public static void Step() {
			List<MonoBehaviour> fresh = All<MonoBehaviour>().Where(started.Add).ToList();
			fresh.ForEach(b => Send(b, "Awake"));
			fresh.ForEach(b => Send(b, "Start"));
			All<MonoBehaviour>().ForEach(b => Send(b, "FixedUpdate"));
			foreach (Rigidbody r in All<Rigidbody>()) {
				r.velocity += (new Vector3(0, -9.81f, 0) + r.force) * Time.deltaTime;
				r.force = default;
				r.transform.position += r.velocity * Time.deltaTime;
			}
			List<Collider> colliders = All<Collider>();
			HashSet<(Collider, Collider)> now = (from a in colliders from b in colliders
				where a != b && (a.rigidbody ?? b.rigidbody) != null && a.Overlaps(b) select (a, b)).ToHashSet();
			foreach (var (a, b) in now.Except(touching).ToList())
				a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnCollisionEnter", new Collision { gameObject = b.gameObject }));
			touching = now;
			All<MonoBehaviour>().ForEach(b => Send(b, "Update"));
			jobs.Where(j => j.due <= time + 0.001f).ToList().ForEach(j => j.Run());
			foreach (var d in doomed.Where(d => d.due <= time + 0.001f).ToList()) {
				objects.Remove(d.obj);
				doomed.Remove(d);
			}
			Input.last = Input.button;
			time += Time.deltaTime;
			string next = level;
			level = null;
			if (next == null) return;
			objects.Clear();
			build(next);
		}
	}
}
