// Stand-in for the Unity engine: only the members that the game scripts call, plus what the host's
// part needs to drive a scene (build objects, send messages, set the platform). Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, OSXPlayer, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class Object
	{
		public static void Destroy(Object obj)
		{
			GameObject.all.Remove((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string name;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Call(component, "Awake", null);
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find(string name)
		{
			return all.Find(o => o.name == name);
		}

		// Calls the named method, public or private, on every component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Call(component, methodName, value);
		}

		static void Call(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine through at once; a yielded WWW has already finished its download.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Console.WriteLine("Sound played: " + gameObject.name);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string version = "1.0";

		public static bool isMobilePlatform
		{
			get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Opened " + url);
		}
	}

	// The phone's identifier for this app, as iOS gives it.
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = "6F1B2C3D-4E5F-4A6B-8C7D-9E0F1A2B3C4D";
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static void SetString(string key, string value) { values[key] = value; }

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void Save() { }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
		}
	}

	public static class Random
	{
		public static int Range(int minInclusive, int maxExclusive)
		{
			return System.Random.Shared.Next(minInclusive, maxExclusive);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Texture2D : Object
	{
		public readonly int width, height;

		// The size is read from the PNG header: width and height are the big-endian words at 16 and 20.
		internal Texture2D(byte[] png)
		{
			width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
			height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
		}
	}

	public class Sprite : Object
	{
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect };
		}
	}

	// Downloads over HTTP when made, so the routine that yields it finds it done.
	public class WWW
	{
		readonly byte[] bytes;

		public WWW(string url)
		{
			using (HttpClient client = new HttpClient())
				bytes = client.GetByteArrayAsync(url).Result;
		}

		public Texture2D texture { get { return new Texture2D(bytes); } }

		public void Dispose() { }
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
		public Vector2 sizeDelta;

		public void SetNativeSize()
		{
			sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene active = new Scene { name = "Main" };

		public static Scene GetActiveScene() { return active; }

		// Objects not kept by DontDestroyOnLoad go with the old scene.
		public static void LoadScene(string sceneName)
		{
			GameObject.all.RemoveAll(o => !o.kept);
			active.name = sceneName;
			Console.WriteLine("Scene loaded: " + sceneName);
		}
	}
}
