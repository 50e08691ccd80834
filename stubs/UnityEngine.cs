// Stand-in for the Unity engine: only the members this project calls, with the engine's rules for
// messages (found by name, private ones too), activation, frames and coroutines. Objects have no
// hierarchy: activeInHierarchy is activeSelf. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.StartCoroutine(this, routine);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active; } }

		/// <summary>
		/// Activation wakes each component once (Awake) and sends OnEnable; deactivation sends
		/// OnDisable and stops the object's coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			foreach (Component component in components.ToArray())
			{
				if (value)
				{
					Wake(component);
				}
				else if (component.awoken)
				{
					EngineLoop.Call(component, "OnDisable");
				}
			}
			if (!value)
			{
				EngineLoop.StopCoroutines(this);
			}
		}

		private static void Wake(Component component)
		{
			if (!component.awoken)
			{
				component.awoken = true;
				EngineLoop.Call(component, "Awake");
			}
			EngineLoop.Call(component, "OnEnable");
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			if (active)
			{
				Wake(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(go => go.active && go.name == name);
		}

		/// <summary>Calls the method on every component that has it; inactive objects get no messages.</summary>
		public void SendMessage(string methodName)
		{
			if (active)
			{
				foreach (Component component in components.ToArray())
				{
					EngineLoop.Call(component, methodName);
				}
			}
		}
	}

	/// <summary>The engine's loop, driven by the player: Frame runs one frame, Clear empties the scene.</summary>
	public static class EngineLoop
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
		}

		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Call(Component component, string methodName)
		{
			MethodInfo method;
			if (!methods.TryGetValue((component.GetType(), methodName), out method))
			{
				method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[(component.GetType(), methodName)] = method;
			}
			if (method != null)
			{
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		/// <summary>Runs the coroutine at once to its first yield.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because " + owner.name + " is inactive");
				return;
			}
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wait = wait != null ? wait.seconds : 0f;
		}

		internal static void StopCoroutines(GameObject gameObject)
		{
			routines.RemoveAll(routine => routine.owner.gameObject == gameObject);
		}

		/// <summary>
		/// Start once, then Update, for each component of each active object; then the coroutines
		/// whose wait this frame's time ends.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (GameObject gameObject in GameObject.all.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (gameObject.activeSelf && component is MonoBehaviour)
					{
						if (!component.started)
						{
							component.started = true;
							Call(component, "Start");
						}
						Call(component, "Update");
					}
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				routine.wait -= deltaTime;
				if (routine.wait <= 0.0001f && routines.Contains(routine))
				{
					Step(routine);
				}
			}
		}

		public static void Clear()
		{
			GameObject.all.Clear();
			routines.Clear();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Debug.Log("Open URL: " + url);
		}
	}

	/// <summary>Saved in PlayerPrefs.txt in the working folder, one key=value a line, written on every Set.</summary>
	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";
		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, string>();
					foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
					{
						int split = line.IndexOf('=');
						if (split > 0)
						{
							prefs[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return Prefs.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		private static void Save()
		{
			File.WriteAllLines(FileName, prefs.Select(pref => pref.Key + "=" + pref.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Loads Resources/NAME.txt beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("Sound: " + clip.name);
		}
	}
}
