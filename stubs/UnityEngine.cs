// A plain stand-in for the Unity engine: only the members that the scripts call, plus what the host
// (example/) needs to build levels and play frames. In place of drawing and sound it prints one line,
// with the time, for each change a player would see or hear.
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

		/// <summary>
		/// This removes the object from the level at once, whereas Unity defers destruction to the
		/// end of the frame.
		/// </summary>
		public static void Destroy(GameObject gameObject)
		{
			if (GameObject.level.Remove(gameObject)) Show(gameObject.name + " removed");
		}

		public static Object Instantiate(GameObject original)
		{
			// The clone is always active here, while Unity's clone keeps the original's active
			// state, so a hidden template gives a hidden copy there.
			var copy = new GameObject(original.name + "(Clone)");
			copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
			Show(copy.name + " created");
			return copy;
		}

		internal static void Show(string change)
		{
			if (!Application.building) Console.WriteLine($"{Time.time,6:0.00}  {change}");
		}
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class GameObject : Object
	{
		internal static List<GameObject> level = new();
		internal List<Component> components = new();
		internal bool started;
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when a tag is set that the
		/// project does not define.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			level.Add(this);
		}

		public Transform transform => (Transform)GetComponent(typeof(Transform));

		public void SetActive(bool value)
		{
			if (value != activeSelf) Show(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => level.Find(g => g.activeSelf && g.name == name);

		internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToList();

		public void SendMessage(string methodName)
		{
			foreach (var behaviour in behaviours) behaviour.Call(methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string invoke;
			public float due;
		}

		static List<Routine> routines = new();
		public bool enabled = true;

		public void StartCoroutine(IEnumerator routine) => Begin(new Routine { owner = this, steps = routine });

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Begin(new Routine { owner = this, steps = Repeat(methodName, time, repeatRate), invoke = methodName });

		public void CancelInvoke(string methodName) => routines.RemoveAll(r => r.owner == this && r.invoke == methodName);

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Call(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		static void Begin(Routine routine)
		{
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (routine.steps.MoveNext()) routine.due = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
			else routines.Remove(routine);
		}

		internal void Call(string methodName)
		{
			// GetMethod with a name and a type list finds public methods alone, whereas Unity also
			// sends messages such as Update to private ones.
			if (GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(this, null) is IEnumerator routine) StartCoroutine(routine);
		}

		// One frame: Awake and Start on each object's first active frame, Update on each enabled
		// behaviour of an active object, then the invokes and coroutines that are due.
		internal static void Frame()
		{
			foreach (var g in GameObject.level.Where(g => g.activeSelf && !g.started).ToList())
			{
				g.started = true;
				foreach (var message in new[] { "Awake", "Start" }) g.SendMessage(message);
			}
			foreach (var g in GameObject.level.ToList())
				foreach (var behaviour in g.behaviours)
					if (behaviour.enabled && g.activeSelf && GameObject.level.Contains(g)) behaviour.Call("Update");
			foreach (var routine in routines.ToList())
				if (routines.Contains(routine) && Time.time + 0.0001f >= routine.due)
				{
					if (GameObject.level.Contains(routine.owner.gameObject)) Step(routine);
					else routines.Remove(routine);
				}
		}

		internal static void Clear() => routines.Clear();
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Collider : Component { }

	public class Camera : Component
	{
		/// <summary>
		/// This returns the screen point itself as the origin, unlike Unity, which projects it
		/// through the camera into the world.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Show(gameObject.name + ": sound " + clip.name);
	}

	public class SpriteRenderer : Component
	{
		Sprite shown;

		public Sprite sprite
		{
			get => shown;
			set { shown = value; Show(gameObject.name + ": sprite " + value?.name); }
		}
	}

	public class GUIText : Component
	{
		string shown;

		public string text
		{
			get => shown;
			set { shown = value; Show(gameObject.name + ": text " + value); }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	public static class Input
	{
		public static List<Touch> touches = new(); // set by the host
		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Physics
	{
		// Hits the first active object with a Collider whose position lies within half a unit of the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			var hit = GameObject.level.Find(g => g.activeSelf && g.GetComponent(typeof(Collider)) != null
				&& Math.Pow(g.transform.position.x - ray.origin.x, 2) + Math.Pow(g.transform.position.y - ray.origin.y, 2) <= 0.25);
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	public static class Random
	{
		static System.Random numbers = new();

		public static float Range(float min, float max) => min + (float)numbers.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Object.Show("log " + message);
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.txt";

		static Dictionary<string, int> Load() => File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new();

		public static int GetInt(string key) => Load().GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static Dictionary<string, Action> levels = new(); // registered by the host: how each level is built
		internal static bool building;
		static int frames;

		public static void LoadLevel(string name)
		{
			GameObject.level.Clear();
			MonoBehaviour.Clear();
			loadedLevelName = name;
			building = true;
			levels[name]();
			building = false;
			Object.Show($"level {name}: " + string.Join(", ", GameObject.level.Where(g => g.activeSelf).Select(g => g.name)));
		}

		// Played by the host: frames of a hundredth of a second for the given time.
		public static void Play(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 100); n > 0; n--)
			{
				Time.time = ++frames / 100f;
				MonoBehaviour.Frame();
			}
		}
	}
}
