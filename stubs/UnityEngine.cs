// Stand-in for the Unity engine's API: only the members that the game's scripts, the player and the tests call,
// with Unity's names and shapes. Nothing is rendered; the frame loop that drives it is Engine (Engine.cs).
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		/// <summary>
		/// Equality here is by reference only, so a destroyed object is not == null, unlike Unity,
		/// whose == treats it as null; only the bool conversion sees destruction.
		/// </summary>
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public static void Destroy(Object o) => Engine.destroying.Add(o);
		/// <summary>
		/// Only a GameObject can be kept in this stub; a component fails the cast, whereas Unity
		/// keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public void SendMessage(string methodName)
		{
			if (!Engine.Send(this, methodName))
				Engine.Note($"Error: SendMessage {methodName} has no receiver on {name}");
		}
		public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Collider2D collider2D => (Collider2D)GetComponent(typeof(Collider2D));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		internal bool woken, started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public float aspect = (float)Screen.width / Screen.height;
		public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public class Collider2D : Component
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal bool Contains(Vector2 p) => Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;
		internal bool Overlaps(BoxCollider2D o) =>
			Math.Abs(o.transform.position.x - transform.position.x) < (size.x + o.size.x) / 2 && Math.Abs(o.transform.position.y - transform.position.y) < (size.y + o.size.y) / 2;
	}

	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = -1) =>
			Engine.Colliders().Where(c => c.Contains(point) && (layerMask & 1 << c.gameObject.layer) != 0).ToArray<Collider2D>();
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) => OverlapPointAll(point, layerMask).LastOrDefault();
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape = 27 }
	public enum RuntimePlatform { Android = 11 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch? finger;
		internal static KeyCode? key;
		public static int touchCount => finger.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => finger.Value;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode k) => key == k;
		/// <summary>
		/// This stub ignores the button number and counts a touch that began as the press, unlike
		/// Unity, which reads the mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => finger?.phase == TouchPhase.Began;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void OpenURL(string url) => Engine.Note("OpenURL " + url);
		public static void Quit()
		{
			Engine.Note("Quit");
			Engine.Quitting = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280x720 here.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf
	{
		public static float Floor(float f) => MathF.Floor(f);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white => new Color(1, 1, 1, 1);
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

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool loop;
		public float volume = 1f;
		public AudioClip clip;
		public void Play() => Engine.Note("Play " + clip?.name);
	}

	public class Animator : Component
	{
		public void SetTrigger(string trigger) => Engine.Note($"SetTrigger {trigger} on {name}");
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new();
		public static bool HasKey(string key) => ints.ContainsKey(key);
		/// <summary>
		/// Values live only in memory here and are lost with the process, unlike Unity, which
		/// stores them on the device.
		/// </summary>
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public class Texture2D : Object
	{
		readonly Color[] pixels;
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		/// <summary>
		/// A coordinate outside the texture throws here, unlike Unity, which clamps or repeats it
		/// by the wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) => pixels[y * width + x];
		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					block[j * blockWidth + i] = GetPixel(x + i, y + j);
			return block;
		}
		public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);
		public void Apply()
		{
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>
		/// This stub drops the pivot and pixelsPerUnit.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Vector2 contentOffset;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>
		/// Only the text is recorded, in Engine.Labels; position and style are ignored.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) => Engine.Labels.Add(text);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Note(message?.ToString());
	}
}
