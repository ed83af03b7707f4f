/* Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement). Unity does not run here
   and is not rebuilt: this holds only what the game's scripts call, plus the frame and the scene
   loading that the player drives. */

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return,
		Escape
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Turns about z, then x, then y, in degrees.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ", " + w + ")";
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>
		/// The new object belongs to the loaded scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls the method, public or not, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in GetComponents<Component>())
			{
				PlayerLoop.Call(component, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return SceneManager.objects.FirstOrDefault(o => o.active && o.name == name);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Rotate(float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler(x, y, z);
		}

		public void Translate(float x, float y, float z)
		{
			Vector3 step = rotation * new Vector3(x, y, z);
			position = new Vector3(position.x + step.x, position.y + step.y, position.z + step.z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the frame resumes it after that.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			coroutine.Step();
			return coroutine;
		}

		public void StopCoroutine(Coroutine routine)
		{
			PlayerLoop.coroutines.Remove(routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		IEnumerator routine;
		int frame;
		double resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step()
		{
			if (!routine.MoveNext())
			{
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			frame = PlayerLoop.frameCount;
			resumeAt = PlayerLoop.time + (wait == null ? 0 : wait.seconds);
			PlayerLoop.coroutines.Add(this);
		}

		internal bool Due()
		{
			return frame < PlayerLoop.frameCount && PlayerLoop.time + 1e-6 >= resumeAt;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public string played;

		public void Play(string stateName)
		{
			played = stateName;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static void Press(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			held.Remove(key);
			up.Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}
	}

	/// <summary>
	/// Kept as "key=value" lines in PlayerPrefs.txt in the working directory.
	/// </summary>
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";
		static SortedDictionary<string, int> values;

		static SortedDictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new SortedDictionary<string, int>(StringComparer.Ordinal);
					foreach (string line in File.Exists(Path) ? File.ReadAllLines(Path) : new string[0])
					{
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
				return values;
			}
		}

		public static IEnumerable<string> Entries
		{
			get { return Values.Select(p => p.Key + "=" + p.Value); }
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(Path, Entries);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.WriteAllLines(Path, Entries);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene is built at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			PlayerLoop.levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}

		public static void Quit()
		{
			PlayerLoop.quit = true;
		}
	}

	/// <summary>
	/// One frame as Unity runs it: Start for behaviours not yet started, FixedUpdate once for each
	/// fixed step of scaled time, Update, the coroutines that are due, then a requested scene load.
	/// </summary>
	public static class PlayerLoop
	{
		public static bool quit;
		internal static int frameCount;
		internal static double time;
		internal static int levelToLoad = -1;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static double fixedTime;

		/// <summary>
		/// Starts the game as a new program would: the clock at 0, time scale 1, and scene 0 of
		/// these, in build order, loaded.
		/// </summary>
		public static void Start(params Action[] buildScenes)
		{
			frameCount = 0;
			time = 0;
			fixedTime = 0;
			levelToLoad = -1;
			quit = false;
			Time.timeScale = 1;
			SceneManager.buildScenes = buildScenes;
			SceneManager.LoadScene(0);
		}

		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			bool startedOne = true;
			while (startedOne)
			{
				startedOne = false;
				foreach (MonoBehaviour behaviour in Running(false))
				{
					behaviour.started = true;
					startedOne = true;
					Call(behaviour, "Start", null);
				}
			}
			while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour behaviour in Running(true))
				{
					Call(behaviour, "FixedUpdate", null);
				}
			}
			foreach (MonoBehaviour behaviour in Running(true))
			{
				Call(behaviour, "Update", null);
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				// A coroutine ends with its object's deactivation.
				if (!coroutine.owner.gameObject.activeSelf)
				{
					coroutines.Remove(coroutine);
				}
				else if (coroutine.Due())
				{
					coroutines.Remove(coroutine);
					coroutine.Step();
				}
			}
			Input.EndFrame();
			if (levelToLoad >= 0)
			{
				int index = levelToLoad;
				levelToLoad = -1;
				SceneManager.LoadScene(index);
			}
		}

		/// <summary>
		/// The enabled behaviours on active objects, started or not, each checked when it is reached.
		/// </summary>
		static IEnumerable<MonoBehaviour> Running(bool started)
		{
			foreach (GameObject gameObject in SceneManager.objects.ToArray())
			{
				foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
				{
					if (gameObject.activeSelf && behaviour.enabled && behaviour.started == started)
					{
						yield return behaviour;
					}
				}
			}
		}

		internal static void Call(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The scenes in build order, as the player registers them, and the objects of the loaded one.
	/// </summary>
	public static class SceneManager
	{
		internal static Action[] buildScenes;
		public static List<GameObject> objects = new List<GameObject>();
		public static int buildIndex;

		/// <summary>
		/// Drops the loaded scene's objects and coroutines and builds the scene at once; static
		/// fields keep their values.
		/// </summary>
		public static void LoadScene(int index)
		{
			objects.Clear();
			PlayerLoop.coroutines.Clear();
			buildIndex = index;
			buildScenes[index]();
		}
	}
}
