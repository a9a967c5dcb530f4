// A plain stand-in of the Unity engine's 4.x API, not Unity itself: it holds only the members that
// the scripts in src/ call, plus Engine, through which the example does the host's part (building
// scenes, setting the input and running the frames). It renders nothing and plays nothing; it
// writes one line to standard output for each thing a player would see or hear.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Set by the host: builds the objects of the scene that Application.LoadLevel names.
		/// </summary>
		public static System.Action<string> BuildScene;
		public static bool Quitted;
		internal static float time;
		internal static string level;
		static int frame;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<Object, float> destroys = new Dictionary<Object, float>();
		static List<Routine> routines = new List<Routine>();
		class Routine
		{
			public IEnumerator it;
			public float at;
			public int frame;
		}
		public static void Say(string line)
		{
			System.Console.WriteLine(line);
		}
		/// <summary>
		/// One frame: a pending scene load, due destroys, Start, Update, due coroutines, then the
		/// clock moves on and the frame's input is cleared.
		/// </summary>
		public static void Frame(float seconds)
		{
			if (level != null)
			{
				objects.Clear();
				destroys.Clear();
				routines.Clear();
				Application.loadedLevelName = level;
				level = null;
				Say("scene " + Application.loadedLevelName);
				BuildScene(Application.loadedLevelName);
			}
			foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= time).ToList())
			{
				// Only a whole GameObject leaves the scene here: a destroyed component stays
				// attached and the object's children stay listed, whereas Unity removes a
				// destroyed component and destroys an object's children with it.
				objects.Remove(d.Key as GameObject);
				destroys.Remove(d.Key);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (r.at <= time && r.frame != frame)
					Step(r);
			time += seconds;
			frame++;
			Input.touches = new Touch[0];
			Input.keyUp = KeyCode.None;
		}
		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}
		internal static void Start(IEnumerator it)
		{
			Routine r = new Routine { it = it };
			routines.Add(r);
			Step(r);
		}
		static void Step(Routine r)
		{
			r.frame = frame;
			if (!r.it.MoveNext())
				routines.Remove(r);
			else
				r.at = r.it.Current is WaitForSeconds w ? time + w.seconds : time;
		}
		/// <summary>
		/// Calls a method without parameters by name, as a coroutine when it returns IEnumerator.
		/// </summary>
		internal static bool Call(Component c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
			if (m == null)
				return false;
			if (m.Invoke(c, null) is IEnumerator e)
				Start(e);
			return true;
		}
	}
	public class Object
	{
		public string name;
		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Engine.destroys[obj] = Engine.time + t;
		}
	}
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool self = true;
		public Transform transform;
		public GameObject() : this("New Game Object")
		{
		}
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		/// <summary>
		/// An object under an inactive parent counts as inactive.
		/// </summary>
		public bool active
		{
			get { return self && (transform.parent == null || transform.parent.gameObject.active); }
			set { self = value; }
		}
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}
		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}
		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}
		/// <summary>
		/// Finds an active object by name, or by a "parent/child" path.
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return Engine.objects.FirstOrDefault(o => o.active && Matches(o.transform, names, names.Length - 1));
		}
		static bool Matches(Transform t, string[] names, int i)
		{
			if (t == null || t.gameObject.name != names[i])
				return false;
			return i == 0 || Matches(t.parent, names, i - 1);
		}
		public Component AddComponent(string className)
		{
			System.Type type = System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
			return Add((Component)System.Activator.CreateInstance(type));
		}
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}
		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			// Awake runs at once even when the object is inactive, unlike Unity, which holds it
			// back until the object is first activated.
			Engine.Call(c, "Awake");
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, SendMessageOptions.RequireReceiver);
		}
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			if (!active)
				return;
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Say("error: SendMessage " + methodName + " has no receiver on " + name);
		}
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform
		{
			get { return gameObject.transform; }
		}
		public AudioSource audio
		{
			get { return gameObject.audio; }
		}
	}
	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Start(routine);
		}
		public void StartCoroutine_Auto(IEnumerator routine)
		{
			Engine.Start(routine);
		}
		public static void print(object message)
		{
			Debug.Log(message);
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
	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}
	/// <summary>
	/// The stand-in places a GUITexture on the screen by its pixelInset alone.
	/// </summary>
	public class GUITexture : Component
	{
		Texture2D shown;
		public Rect pixelInset;
		public Texture2D texture
		{
			get { return shown; }
			set
			{
				if (value != shown)
					Engine.Say(gameObject.name + " shows " + value?.name);
				shown = value;
			}
		}
		public bool HitTest(Vector3 point)
		{
			return point.x >= pixelInset.x && point.x < pixelInset.x + pixelInset.width && point.y >= pixelInset.y && point.y < pixelInset.y + pixelInset.height;
		}
	}
	public class Renderer : Component
	{
		Material shown;
		public Material material
		{
			get { return shown ?? (shown = new Material { owner = gameObject.name }); }
		}
	}
	public class Material
	{
		internal string owner;
		Texture2D shown;
		public Texture2D mainTexture
		{
			get { return shown; }
			set
			{
				if (value != shown)
					Engine.Say(owner + " shows " + value?.name);
				shown = value;
			}
		}
	}
	public class Animation : Component
	{
		public bool Play(string animation)
		{
			Engine.Say(gameObject.name + " plays animation " + animation);
			// Always true and plays nothing; Unity returns false when there is no animation of
			// that name.
			return true;
		}
	}
	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// A plain field that stays true until Stop, unlike Unity's read-only isPlaying, which
		/// turns false when the clip ends.
		/// </summary>
		public bool isPlaying;
		public void Play()
		{
			isPlaying = true;
			Engine.Say("music on: " + clip?.name);
		}
		public void Stop()
		{
			isPlaying = false;
			Engine.Say("music off: " + clip?.name);
		}
		public void PlayOneShot(AudioClip clip)
		{
			Engine.Say("sound " + clip?.name);
		}
	}
	/// <summary>
	/// Blank placeholders: a name and no art or sound.
	/// </summary>
	public class Texture2D : Object
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}
	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Say(message?.ToString());
		}
	}
	/// <summary>
	/// Held in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}
		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}
		public static void DeleteAll()
		{
			ints.Clear();
		}
	}
	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}
	public enum RuntimePlatform
	{
		WindowsPlayer,
		IPhonePlayer,
		Android
	}
	public static class Application
	{
		/// <summary>
		/// Settable here so the host and tests can pick the platform; in Unity it is read-only.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName;
		/// <summary>
		/// Takes effect at the next frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.level = name;
		}
		public static void OpenURL(string url)
		{
			Engine.Say("open " + url);
		}
		public static void Quit()
		{
			Engine.Quitted = true;
			Engine.Say("quit");
		}
	}
	public enum KeyCode
	{
		None,
		Escape
	}
	public enum TouchPhase
	{
		Began,
		Ended
	}
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}
	/// <summary>
	/// Gives what the host set for the current frame.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyUp;
		public static int touchCount
		{
			get { return touches.Length; }
		}
		public static bool GetKeyUp(KeyCode key)
		{
			return key == keyUp;
		}
	}
	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
