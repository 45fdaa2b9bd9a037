// Stand-in for the Unity engine's player loop and level loading: the host registers its levels, sets
// the mouse and calls Frame, which runs the scripts the way the engine would. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
		internal static double now;
		internal static int frames;
		internal static string pendingLevel;

		/// <summary>Forgets every object, level and wait, and rereads the prefs file: a new launch.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			destroys.Clear();
			SceneManager.levels.Clear();
			now = frames = 0;
			pendingLevel = SceneManager.level = null;
			Time.timeScale = 1;
			Input.down = Input.up = false;
			PlayerPrefs.Reload();
		}

		/// <summary>Takes the object out of the level and keeps it as an asset to Instantiate, as a prefab.</summary>
		public static void Prefab(GameObject o) => objects.Remove(o);

		/// <summary>Sets the mouse for the next frame; a press or a release counts in that frame only.</summary>
		public static void Mouse(float x, float y, bool press = false, bool release = false)
		{
			Input.mousePosition = new Vector3(x, y);
			Input.down = press;
			Input.up = release;
		}

		public static void Frame(float seconds = 1 / 60f)
		{
			frames++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.started))
				if (b.gameObject.activeInHierarchy)
				{
					b.started = true;
					if (Send(b, "Start") is IEnumerator routine)
						b.StartCoroutine(routine);
				}
			Physics2D.Step(Time.deltaTime);
			foreach (var b in Behaviours())
				if (b.started && b.gameObject.activeInHierarchy)
					Send(b, "Update");
			foreach (var c in routines.ToList())
				if (c.Due)
					c.Step();
			routines.RemoveAll(c => c.done);
			foreach (var d in destroys.Where(d => d.at <= now).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			Input.down = Input.up = false;
			if (pendingLevel != null)
			{
				SceneManager.Load(pendingLevel);
				int index = SceneManager.levels.Keys.ToList().IndexOf(SceneManager.level);
				Behaviours().ForEach(b => Send(b, "OnLevelWasLoaded", index));
			}
		}

		internal static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static bool Kept(GameObject o) => o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject));

		internal static void Remove(GameObject o)
		{
			foreach (var child in o.transform.children.ToList())
				Remove(child.gameObject);
			o.transform.parent = null;
			objects.Remove(o);
			routines.ForEach(r => r.done |= r.owner.gameObject == o);
		}

		/// <summary>Calls the named message on a script, whatever its access, as the engine finds it by name.</summary>
		internal static object Send(MonoBehaviour b, string message, object arg = null)
		{
			var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var args = m?.GetParameters().Length > 0 ? new[] { arg } : null;
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Send(GameObject o, string message, object arg) =>
			o.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, arg));
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		public static string level { get; internal set; }

		/// <summary>The host's builder of a level: it makes the objects that the level's scene would hold.</summary>
		public static void Register(string name, Action build) => levels[name] = build;

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named level.</summary>
		public static void Load(string name)
		{
			Engine.pendingLevel = null;
			foreach (var o in Engine.objects.Where(o => !Engine.Kept(o)).ToList())
				Engine.Remove(o);
			level = name;
			levels[name]();
		}
	}
}
