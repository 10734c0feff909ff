// Stand-in for the engine's player loop and services that the scripts call: scene loading,
// Awake/Start/Update, messages by name, Time, Debug, Application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;

		public static readonly List<GameObject> objects = new List<GameObject> ();

		public static GameObject Named (string name) => objects.Find (g => g.name == name);

		public static GameObject Prefab (GameObject g)
		{
			objects.Remove (g);
			foreach (var t in g.transform.children)
				Prefab (t.gameObject);
			return g;
		}

		public static void Wake ()
		{
			foreach (var c in Live ().Where (c => !c.awoken)) {
				c.awoken = true;
				Call (c, "Awake");
			}
			foreach (var c in Live ().Where (c => c.awoken && !c.started && Enabled (c))) {
				c.started = true;
				Call (c, "Start");
			}
		}

		public static void Frame (float seconds)
		{
			Wake ();
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var c in Live ().Where (c => c.started && Enabled (c)))
				Call (c, "Update");
		}

		public static bool Send (GameObject g, string method, Func<Type, object> argument)
		{
			var sent = false;
			foreach (var c in g.components.ToArray ().Where (c => c.started && !c.destroyed)) {
				var m = c.GetType ().GetMethod (method, flags);
				m?.Invoke (c, flags, null, m.GetParameters ().Select (p => argument (p.ParameterType)).ToArray (), null);
				sent |= m != null;
			}
			return sent;
		}

		static bool Enabled (Component c) => !(c is Behaviour b) || b.enabled;

		static IEnumerable<Component> Live ()
		{
			foreach (var g in objects.ToArray ())
				foreach (var c in g.components.ToArray ())
					if (!c.destroyed && g.activeInHierarchy)
						yield return c;
		}

		static void Call (Component c, string method) => c.GetType ().GetMethod (method, flags, Type.EmptyTypes)?.Invoke (c, flags, null, null, null);
	}

	public static class Application {
		public static Action<string> sceneLoader;

		public static void LoadLevel (string name)
		{
			foreach (var g in Engine.objects.ToArray ())
				Object.Destroy (g);
			sceneLoader (name);
		}

		/// <summary>
		/// Prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);

		public static void LogWarning (object message) => Console.WriteLine (message);
	}

	public static class PlayerPrefs {
		public static string path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt";
		static string loaded;
		/// <summary>
		/// Only ints, kept as key=value lines in the file at path and read again whenever path
		/// changes; Unity also keeps floats and strings.
		/// </summary>
		static Dictionary<string, int> data;

		static Dictionary<string, int> Data {
			get {
				if (loaded != path) {
					loaded = path;
					data = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
				}
				return data;
			}
		}

		public static bool HasKey (string key) => Data.ContainsKey (key);

		public static int GetInt (string key) => Data.GetValueOrDefault (key);

		public static void SetInt (string key, int value) => Data[key] = value;

		public static void Save () => File.WriteAllLines (path, Data.Select (p => p.Key + "=" + p.Value));
	}
}
