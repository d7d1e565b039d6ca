// A plain stand-in for the Unity engine, which can't be had here: only the members this game's
// scripts call, doing what they rely on. Nothing is drawn; the frame loop is the Engine class below.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			c.calls = Engine.calls.Select(m => typeof(T).GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)).ToArray();
			components.Add(c);
			return c;
		}

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

		// Only active objects of the loaded scene, as in Unity
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal MethodInfo[] calls;	// Awake, Start, Update and OnGUI, where the script has them
		internal int started;			// how many of Awake and Start have run

		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localEulerAngles;

		public Transform FindChild(string name) => Engine.objects.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60f;
	}

	public class RequireComponentAttribute : System.Attribute
	{
		public RequireComponentAttribute(System.Type type)
		{
		}
	}

	// Not Unity's API: the frame loop in place of the engine's, and the scenes by build index
	public static class Engine
	{
		public static Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static int next = -1;
		internal static readonly string[] calls = { "Awake", "Start", "Update", "OnGUI" };

		// Each frame: a scene asked for by LoadLevel replaces the loaded one, then each component
		// of each active object gets Awake and Start once, then Update and OnGUI
		public static void Frame()
		{
			if (next >= 0)
			{
				objects.Clear();
				Application.loadedLevel = next;
				next = -1;
				scenes[Application.loadedLevel]();
			}
			Time.frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			foreach (Component c in objects.SelectMany(o => o.GetComponents<Component>()).ToArray())
			{
				for (int i = 0; i < calls.Length && c.gameObject.activeInHierarchy; i++)
				{
					if (i < 2)
					{
						if (c.started > i)
							continue;
						c.started = i + 1;
					}
					c.calls[i]?.Invoke(c, null);
				}
			}
			Input.was = Input.held;
		}

		// Back to a new run with no saved values read yet, as tests need
		public static void Reset()
		{
			objects.Clear();
			quit = false;
			next = Application.loadedLevel = -1;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.held = Input.was = false;
			PlayerPrefs.values = null;
		}
	}

	public static class Application
	{
		public static int loadedLevel = -1;
		public static int targetFrameRate;

		public static void LoadLevel(int index)
		{
			if (Engine.scenes.ContainsKey(index))
				Engine.next = index;
			else
				System.Console.WriteLine("Error: scene " + index + " is not in the build");
		}

		public static void Quit() => Engine.quit = true;
	}

	public static class PlayerPrefs
	{
		public static string path = "prefs.txt";	// not Unity's: where Save writes and the next run reads
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static int frameCount;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool held;	// not Unity's: mouse button 0 as the host feeds it
		internal static bool was;	// and as it was last frame

		public static bool GetMouseButtonDown(int button) => held && !was;
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonUp(int button) => !held && was;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public class Texture2D : Object
	{
	}

	public class Sprite : Object
	{
	}

	public static class GUI
	{
		// The renderer's part: nothing is drawn
		public static void DrawTexture(Rect position, Texture2D image)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}
