// Stand-in for the Unity engine (4.x API): scene loading, frames, 2D triggers, time, the screen,
// the log and the saved preferences. Engine is the stand-in's own driver for the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host registers the scenes in build order, loads one and runs frames: Start where it is
	/// due, FixedUpdate, one physics step, Update, then the destroys and the scene load asked for.
	/// </summary>
	public static class Engine
	{
		public static TextWriter output = Console.Out;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<GameObject, float> destroyAt = new Dictionary<GameObject, float>();
		internal static readonly List<string> sceneNames = new List<string>();
		internal static int levelToLoad = -1;
		static readonly List<Action> builders = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders.Add(build);
		}

		public static IEnumerable<GameObject> Objects() { return objects.Where(o => o.activeInHierarchy); }

		internal static void Print(string line) { output.WriteLine(line); }

		/// <summary>
		/// Every object not kept goes (its OnDestroy runs), the builder makes the scene's objects and
		/// sets their fields, and only then Awake runs on each, in creation order.
		/// </summary>
		public static void Load(int index)
		{
			levelToLoad = -1;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames[index];
			Print("scene " + sceneNames[index]);
			int first = objects.Count;
			builders[index]();
			foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (AudioSource a in objects.Skip(first).Where(o => o.activeInHierarchy).Select(o => o.audio))
				if (a != null && a.playOnAwake) a.Play();
		}

		public static void Frame()
		{
			Run(null);
			Run("FixedUpdate");
			Physics();
			Run("Update");
			Input.Clear();
			Time.fixedTime += Time.deltaTime;
			foreach (GameObject go in destroyAt.Where(d => d.Value <= Time.fixedTime).Select(d => d.Key).ToList()) DestroyNow(go);
			if (levelToLoad >= 0) Load(levelToLoad);
		}

		/// <summary>Start runs once before a behaviour's first FixedUpdate or Update.</summary>
		static void Run(string message)
		{
			foreach (MonoBehaviour b in objects.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>())
			{
				if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
				if (message != null && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
			}
		}

		/// <summary>Bodies move by their velocity; a trigger overlap that begins is sent to both objects.</summary>
		static void Physics()
		{
			foreach (Rigidbody2D body in Objects().Select(o => o.rigidbody2D).Where(r => r != null))
				body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
			var colliders = Objects().SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || (a.rigidbody2D == null && b.rigidbody2D == null)) continue;
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", a);
				}
			}
			touching = now;
		}

		static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Send(b, "OnDestroy");
			go.destroyed = true;
			objects.Remove(go);
			destroyAt.Remove(go);
		}

		static void Send(MonoBehaviour b, string name, params object[] args)
		{
			string key = b.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			method?.Invoke(b, method.GetParameters().Length == 0 ? null : args);
		}
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wigo");

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate;

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }

		public static void LoadLevel(string name)
		{
			if (Engine.sceneNames.Contains(name)) LoadLevel(Engine.sceneNames.IndexOf(name));
			else Debug.LogError("Level '" + name + "' couldn't be loaded");
		}

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log " + message); }
		public static void LogError(object message) { Engine.Print("log " + message); }
	}

	/// <summary>Kept as key=value lines in a file in Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string loadedFrom;

		static string Path()
		{
			string path = System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (path == loadedFrom) return path;
			loadedFrom = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
					values[kv[0]] = int.Parse(kv[1]);
			return path;
		}

		public static int GetInt(string key)
		{
			Path();
			values.TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			string path = Path();
			values[key] = value;
			File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}
}
