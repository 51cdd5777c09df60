// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI and UnityEngine.SceneManagement), which is
// not on this machine: only the members that the scripts, the host program in example/ and the tests
// call. There is no device and no renderer: the host program plays Unity's part and sets what a
// device would report (Screen, Application.platform, Input).
using System.Buffers.Binary;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method of that name, public or private, on each component of an active object, as
		// Unity delivers its messages (Awake, Start, Update, OnMouseDown, OnDestroy) and a button's click.
		public void SendMessage(string methodName)
		{
			if (!activeSelf)
				return;
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
				method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the coroutine through at once: the stand-in WWW has its answer as soon as it is constructed.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class Canvas : Component
	{
	}

	public class Sprite
	{
		public string name;
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	public class Texture2D
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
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
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// What the scripts asked of the device, in order, for the host and the tests to read.
		public static readonly List<string> deviceCalls = new List<string>();

		internal static void Ask(string call)
		{
			Debug.Log("Device: " + call);
			deviceCalls.Add(call);
		}

		public static void Quit()
		{
			Ask("Quit");
		}

		public static void OpenURL(string url)
		{
			Ask("OpenURL " + url);
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string name;

		public AndroidJavaObject(string name)
		{
			this.name = name;
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(name + "." + fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Application.Ask(name + "." + methodName + "(" + string.Join(", ", args) + ")");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// The key that the host released in this frame.
		public static KeyCode keyReleased = KeyCode.None;

		public static bool GetKeyUp(KeyCode key)
		{
			return key == keyReleased;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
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
		public static float timeScale = 1;
	}

	// A real HTTP GET; HttpClient honours the standard http_proxy setting.
	public class WWW
	{
		public readonly byte[] bytes = new byte[0];
		public readonly string error;

		public WWW(string url)
		{
			using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
			{
				try
				{
					bytes = client.GetByteArrayAsync(url).Result;
				}
				catch (Exception e)
				{
					error = e.GetBaseException().Message;
					Debug.Log("WWW: " + url + " failed: " + error);
				}
			}
		}

		public string text => System.Text.Encoding.UTF8.GetString(bytes);

		public void LoadImageIntoTexture(Texture2D texture)
		{
			// A PNG's header chunk holds the width and the height, big-endian, at bytes 16 and 20.
			if (bytes.Length >= 24 && System.Text.Encoding.ASCII.GetString(bytes, 1, 3) == "PNG")
			{
				texture.width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
				texture.height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
			}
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

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static int activeScene;
		// Set by LoadScene, a reload of the same scene included; the host switches scenes after the frame.
		public static bool loadRequested;

		public static void LoadScene(int sceneBuildIndex)
		{
			activeScene = sceneBuildIndex;
			loadRequested = true;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = activeScene };
		}
	}
}
