// Stand-in for the Unity engine (UnityEngine): only the members the game scripts call, with no
// renderer, physics or sound device, and the host's frame loop (Host). It is not Unity.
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

		public static Object FindObjectOfType(Type type)
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// Runs the coroutine at once up to its first yield; the frame loop resumes it.
		public void StartCoroutine(IEnumerator routine) { Host.Resume(routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName, null)); }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public void SetActive(bool value) { activeSelf = value; }
		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		// Calls the method of that name, private ones too, on each MonoBehaviour of this object.
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Host.Call(behaviour, methodName, value);
		}

		/// <summary>
		/// Any tag is accepted and an unknown one gives null, unlike Unity, which throws for a tag
		/// not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return scene.FirstOrDefault(g => g.activeSelf && g.tag == tag); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0)
				forward = direction * (1 / direction.magnitude);
		}

		// Turns the position and the facing by angle degrees about the axis through point.
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Vector3 unit = axis * (1 / axis.magnitude);
			double radians = angle * Math.PI / 180;
			position = point + Rotate(position - point, unit, radians);
			forward = Rotate(forward, unit, radians);
		}

		static Vector3 Rotate(Vector3 v, Vector3 k, double radians)
		{
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			return v * cos + cross * sin + k * ((k.x * v.x + k.y * v.y + k.z * v.z) * (1 - cos));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2 { public float x, y; }
	public struct Rect { public float x, y, width, height; }
	public class HideInInspector : Attribute { }
	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class Collider : Component { }
	public class AudioClip : Object { }
	public class Texture2D : Object { }

	// There is no sound device: the source keeps its state only.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays, and isPlaying stays true until Stop, unlike Unity, where it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// Kept in a plain text file in the working directory, a "key<TAB>value" line each.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static string GetString(string key) { string value; return values.TryGetValue(key, out value) ? value : ""; }
		public static int GetInt(string key) { int value; int.TryParse(GetString(key), out value); return value; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			// Each set rewrites the whole file at once, unlike Unity, which writes to disk on
			// PlayerPrefs.Save or on quit.
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public enum ScreenOrientation { Portrait, Landscape }
	public static class Screen { public static ScreenOrientation orientation; }
	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }
	}

	// Counts scaled time, so it does not end while timeScale is 0.
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's part: the scene and its frame loop, 30 frames a second, in Unity's order.
	public static class Host
	{
		class Routine { public IEnumerator body; public float until; }
		static readonly List<Routine> routines = new List<Routine>();

		public static void Clear()
		{
			GameObject.scene.Clear();
			routines.Clear();
			Time.timeScale = 1;
			Time.time = 0;
		}

		public static void Run(float seconds)
		{
			double frames = Math.Round(seconds * 30);
			for (int frame = 0; frame < frames; frame++)
			{
				Time.deltaTime = Time.timeScale / 30;
				Time.time += Time.deltaTime;
				List<MonoBehaviour> behaviours = GameObject.scene.Where(g => g.activeSelf)
					.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
				foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
				foreach (MonoBehaviour behaviour in behaviours)
					Call(behaviour, "Update", null);
				foreach (Routine routine in routines.Where(r => Time.time >= r.until).ToList())
				{
					routines.Remove(routine);
					Resume(routine.body);
				}
			}
		}

		internal static void Resume(IEnumerator body)
		{
			if (body.MoveNext())
			{
				WaitForSeconds wait = body.Current as WaitForSeconds;
				// A routine that yields null or anything but WaitForSeconds is due at once, so one
				// started in a frame's Start or Update resumes later in that same frame, unlike
				// Unity, which waits for the next frame.
				routines.Add(new Routine { body = body, until = Time.time + (wait == null ? 0 : wait.seconds) });
			}
		}

		internal static object Call(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			ParameterInfo[] parameters = method.GetParameters();
			return method.Invoke(target, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
		}
	}
}
