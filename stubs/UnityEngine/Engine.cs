// Stand-in for the rest of the Unity engine that the scripts call (Debug, Random, Time, Input, PlayerPrefs,
// Resources, Application, audio), and for the player's frame loop that the host drives (Scene).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		// The maximum is excluded.
		public static int Range (int min, int max) { return s_random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		static HashSet<string> s_pressed = new HashSet<string>(), s_down = new HashSet<string>();

		public static bool GetButtonDown (string buttonName) { return s_down.Contains(buttonName); }

		// Host only, not Unity's API: the button is down in the next frame.
		public static void Press (string buttonName) { s_pressed.Add(buttonName); }

		internal static void NextFrame ()
		{
			s_down = s_pressed;
			s_pressed = new HashSet<string>();
		}
	}

	// Kept in a small file in the user's home, so that the values survive a restart.
	public static class PlayerPrefs
	{
		static readonly string s_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
		static Dictionary<string, int> s_values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, int>();
					if (File.Exists(s_path))
						foreach (string line in File.ReadAllLines(s_path))
						{
							string[] pair = line.Split('=');
							s_values[pair[0]] = int.Parse(pair[1]);
						}
				}
				return s_values;
			}
		}

		// 0 when unset.
		public static int GetInt (string key) { return Values.GetValueOrDefault(key); }

		public static void SetInt (string key, int value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(s_path, lines);
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		public static Object Load (string path) { return s_assets.GetValueOrDefault(path); }

		// Host only, not Unity's API: takes the object out of the scene and keeps it as the asset at that path.
		public static void Register (string path, GameObject asset)
		{
			asset.Leave(false);
			s_assets[path] = asset;
		}
	}

	public static class Application
	{
		// Host only, not Unity's API: set by Quit, for the host's loop to end.
		public static bool quitRequested { get; private set; }

		public static void Quit () { quitRequested = true; }
	}

	public class AudioClip : Object
	{
	}

	// A device stand-in: a played clip is a console line.
	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip, float volumeScale) { Console.WriteLine("Sound: " + clip.name); }
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute (string menuName) { }
	}

	// Host only, not Unity's API: the loaded scene, run one frame at a time.
	public static class Scene
	{
		internal static List<GameObject> m_objects = new List<GameObject>();

		// Start for every script not started yet, then Update, in creation order, skipping what was destroyed.
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in m_objects)
				if (go.active) foreach (Component c in go.m_components)
					if (c is MonoBehaviour script) scripts.Add(script);
			foreach (MonoBehaviour script in scripts)
				if (script != null && !script.m_started && script.gameObject.active)
				{
					script.m_started = true;
					script.Call("Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (script != null && script.m_started && script.gameObject.active) script.Call("Update");
		}

		// Destroys every object of the scene; assets stay.
		public static void Clear ()
		{
			foreach (GameObject go in m_objects.ToArray())
				if (go.transform.parent == null) Object.Destroy(go);
		}
	}
}
