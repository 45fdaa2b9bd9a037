// Stand-in for the Unity engine's scripting API (UnityEngine, UnityEngine.UI), written from what src/
// calls. It is not the Unity engine: it keeps the state the scripts read and write, and Engine.cs runs
// them; nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString() => name;

		/// <summary>
		/// Copies only the object's own components, shallowly, and ignores rotation, so fields keep
		/// pointing at the same objects. Unity clones the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			foreach (var c in source.components.Skip(1))
				copy.Add(c.Copy());
			return copy;
		}

		/// <summary>
		/// A component passed here fails the cast, whereas Unity destroys just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add(((GameObject)obj, Engine.now + t));

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; }

		/// <summary>A new object joins the current level, as one placed in a scene would.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal T Add<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls no Awake or OnEnable, unlike Unity, which calls Awake as the component is added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() => Add(new T());
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>Activating calls OnEnable; deactivating stops the coroutines of the objects it hides.</summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			var shown = Tree().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy)
				Engine.routines.ForEach(r => r.done |= shown.Contains(r.owner));
			else if (!was && activeInHierarchy)
				shown.ForEach(b => Engine.Send(b, "OnEnable"));
		}

		internal IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.children.Where(c => c.gameObject.active).SelectMany(c => c.gameObject.Tree()));

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public override string ToString() => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting it keeps localPosition.</summary>
		public Transform parent
		{
			get => parentTransform;
			// Keeps localPosition, whereas Unity's parent setter keeps the world position.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield now; Engine.Frame resumes it on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, body = routine };
			c.Step();
			Engine.routines.Add(c);
			return c;
		}

		public static void print(object message) => Debug.Log(message);

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal bool done;
		int frame;
		double until;

		internal void Step()
		{
			done = !body.MoveNext();
			frame = Engine.frames;
			until = Engine.now + ((body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal bool Due => !done && Engine.frames > frame && Engine.now >= until;
	}

	/// <summary>Counts scaled time, as the engine's does.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.now;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public class Camera : Component
	{
		public static Camera main =>
			GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>The stand-in's screen is the world, one unit to one unit.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void OpenURL(string url) => Debug.Log("open URL " + url);
	}

	/// <summary>Kept in a file in the working folder, so the next launch reads them.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			values = null;
			File.Delete(file);
		}

		internal static void Reload() => values = null;
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max) => min + (max - min) * rng.Next(0x1000001) / 0x1000000f;

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float Abs(float f) => Math.Abs(f);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
			new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		/// <summary>
		/// Prints only x and y; Unity prints all three components.
		/// </summary>
		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Ignores the type, whereas Unity adds the required component.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		/// <summary>
		/// Never clears isPlaying, whereas Unity clears it when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public float speed = 1;
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetInteger(string name, int value) => values[name] = value;
		public int GetInteger(string name) => values.TryGetValue(name, out var v) ? (int)v : 0;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}
}
