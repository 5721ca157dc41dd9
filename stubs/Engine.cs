// Stand-in for the Unity player's frame loop, which the real engine runs: scene loads, the scripts' callbacks
// found by name, coroutines, trigger enters, input and the host effects that it logs.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<int, Action> Scenes = new();
		public static readonly List<GameObject> Objects = new();
		public static readonly List<string> Log = new();
		public static List<string> Labels = new();
		public static bool Quitting;
		internal static int pending = -1;
		internal static readonly List<Object> destroying = new();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> coroutines = new();
		static readonly Dictionary<(Type, string), MethodInfo> callbacks = new();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();
		static float clock;
		static int frame;

		public static void Finger(Vector2 position, TouchPhase phase)
		{
			Input.finger = new Touch { position = position, phase = phase };
			Input.mousePosition = position;
		}

		public static void Press(KeyCode key) => Input.key = key;

		public static void Reset()
		{
			Objects.Clear();
			Log.Clear();
			Labels.Clear();
			destroying.Clear();
			coroutines.Clear();
			touching.Clear();
			PlayerPrefs.ints.Clear();
			Chartboost.cached.Clear();
			Time.timeScale = 1f;
			clock = 0;
			pending = -1;
			Quitting = false;
			Input.finger = null;
			Input.key = null;
			AudioListener.pause = false;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		public static void Frame()
		{
			frame++;
			if (pending >= 0)
				Load();
			// This stub advances each frame by a fixed 1/30 second scaled by timeScale, unlike
			// Unity, where deltaTime is the measured time of the last frame.
			Time.deltaTime = Time.timeScale / 30f;
			clock += Time.deltaTime;
			Each(b => !b.woken, b =>
			{
				b.woken = true;
				Call(b, "Awake");
				Call(b, "OnEnable");
			});
			Each(b => b.woken && !b.started, b =>
			{
				b.started = true;
				Call(b, "Start");
			});
			Each(b => b.started, b => Call(b, "Update"));
			foreach (var c in coroutines.ToList())
			{
				if (c.owner.gameObject.activeInHierarchy && (c.frame == frame || c.until > clock))
					continue;
				coroutines.Remove(c);
				if (c.owner.gameObject.activeInHierarchy)
					Run(c.owner, c.routine);
			}
			Triggers();
			Labels = new List<string>();
			Each(b => b.started, b => Call(b, "OnGUI"));
			foreach (var o in destroying)
			{
				o.destroyed = true;
				Objects.Remove(o as GameObject);
			}
			destroying.Clear();
			if (Input.finger is { } f)
				Input.finger = f.phase >= TouchPhase.Ended ? null : f with { phase = TouchPhase.Stationary };
			Input.key = null;
		}

		static void Load()
		{
			foreach (var o in Objects.Where(o => !o.kept))
				o.destroyed = true;
			Objects.RemoveAll(o => o.destroyed);
			Application.loadedLevel = pending;
			pending = -1;
			Note("Scene " + Application.loadedLevel);
			Scenes[Application.loadedLevel]();
		}

		static void Each(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> callback)
		{
			foreach (var b in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				if (b.gameObject.activeInHierarchy && which(b))
					callback(b);
		}

		internal static IEnumerable<BoxCollider2D> Colliders() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>());

		/// <summary>
		/// Here any two overlapping active box colliders get OnTriggerEnter2D, once, when they
		/// start to overlap; Unity sends it only when one collider is a trigger and a Rigidbody2D
		/// is involved.
		/// </summary>
		static void Triggers()
		{
			var boxes = Colliders().ToList();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
			{
				Send(a.gameObject, "OnTriggerEnter2D", b);
				Send(b.gameObject, "OnTriggerEnter2D", a);
			}
			touching = now;
		}

		// Calls the named method on each behaviour of the object; false when none has it.
		internal static bool Send(GameObject o, string name, params object[] args)
		{
			bool received = false;
			foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToList())
				received |= Call(behaviour, name, args);
			return received;
		}

		// Calls a script's callback by its name, as Unity does; one that returns an IEnumerator runs as a coroutine.
		static bool Call(MonoBehaviour b, string name, params object[] args)
		{
			var key = (b.GetType(), name);
			if (!callbacks.TryGetValue(key, out var method))
				callbacks[key] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try
			{
				if (method.Invoke(b, args) is IEnumerator routine)
					Run(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Note($"Error in {b.GetType().Name}.{name}: {e.InnerException.Message}");
			}
			return true;
		}

		static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					coroutines.Add((owner, routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
			}
			catch (Exception e)
			{
				Note($"Error in {owner.GetType().Name} coroutine: {e.Message}");
			}
		}

		internal static void Note(string line) => Log.Add(line);
	}
}
