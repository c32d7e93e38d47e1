// Stand-in for the game engine (Unity): time, input, saved prefs, the application, logging, the
// screen, resources and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		private static double now;
		private static float scale = 1f;
		internal static float delta;

		public static float timeScale
		{
			get { return scale; }
			set { scale = Math.Max(0f, value); }
		}

		public static float deltaTime { get { return delta; } }
		/// <summary>
		/// No smoothing is done here: this is the raw frame delta, unlike Unity's smoothed value.
		/// </summary>
		public static float smoothDeltaTime { get { return delta; } }
		public static float time { get { return (float)Time.timeAsDouble; } }
		public static double timeAsDouble { get { return now; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			delta = EngineHost.FrameTime * scale;
			now += delta;
			frameCount++;
		}

		internal static void Reset()
		{
			now = 0;
			scale = 1f;
			delta = 0;
			frameCount = 0;
		}
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		private class State
		{
			public bool held, down, up;
			public float value;
			public bool releaseNext;
		}

		private static readonly Dictionary<string, State> states = new Dictionary<string, State>();
		private static readonly List<Action> queued = new List<Action>();
		private static Vector2? click;
		private static bool clickDown;

		public static Vector3 mousePosition { get; private set; }

		internal static void Reset()
		{
			states.Clear();
			queued.Clear();
			click = null;
			clickDown = false;
			mousePosition = Vector3.zero;
		}

		private static State Get(string name)
		{
			State s;
			if (!states.TryGetValue(name, out s)) states[name] = s = new State();
			return s;
		}

		internal static void Queue(string name, bool press, bool once)
		{
			queued.Add(() =>
			{
				var s = Get(name);
				if (press)
				{
					s.down = !s.held;
					s.held = true;
					s.value = 1f;
					s.releaseNext = once;
				}
				else if (s.held)
				{
					s.held = false;
					s.up = true;
					s.value = 0f;
				}
			});
		}

		internal static void QueueAxis(string axis, float value)
		{
			queued.Add(() =>
			{
				var s = Get("button:" + axis);
				s.down = !s.held;
				s.held = true;
				s.value = value;
				s.releaseNext = true;
			});
		}

		internal static void QueueClick(Vector2 point)
		{
			queued.Add(() =>
			{
				click = point;
				clickDown = true;
				mousePosition = new Vector3(point.x, point.y, 0);
			});
		}

		internal static void BeginFrame()
		{
			var now = queued.ToArray();
			queued.Clear();
			foreach (var a in now) a();
		}

		internal static void EndFrame()
		{
			foreach (var s in states.Values)
			{
				s.down = false;
				s.up = false;
				if (!s.releaseNext) continue;
				s.releaseNext = false;
				queued.Add(() =>
				{
					s.up = s.held;
					s.held = false;
					s.value = 0f;
				});
			}
			click = null;
			clickDown = false;
		}

		internal static Vector2? ClickThisFrame { get { return click; } }

		private static State Key(KeyCode key)
		{
			return Get(key.ToString());
		}

		public static bool GetKey(KeyCode key) { return Key(key).held; }
		public static bool GetKeyDown(KeyCode key) { return Key(key).down; }
		public static bool GetKeyUp(KeyCode key) { return Key(key).up; }
		public static bool GetButtonDown(string name) { return Get("button:" + name).down; }
		public static float GetAxis(string name) { return Get("button:" + name).value; }
		/// <summary>
		/// Only button 0 and only a click queued by the host register here; Unity reports every
		/// mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && clickDown; }

		public static bool anyKey
		{
			get { return states.Values.Any(s => s.held) || clickDown; }
		}

		/// <summary>
		/// A queued click shows up as one touch in the Began phase here, while in Unity a mouse
		/// click adds no touch.
		/// </summary>
		public static int touchCount { get { return click.HasValue ? 1 : 0; } }

		public static Touch[] touches
		{
			get { return click.HasValue ? new[] { new Touch { position = click.Value, phase = TouchPhase.Began } } : new Touch[0]; }
		}
	}

	/// <summary>Saved preferences, kept in memory. Missing keys read 0, 0f or "", or the default given.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? string.Empty; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static string loadedLevelName { get; set; } = string.Empty;
		/// <summary>Set by the host; NotReachable unless it says otherwise.</summary>
		public static NetworkReachability internetReachability { get; set; }
		/// <summary>The game runs as a player here, never inside the editor.</summary>
		public static bool isEditor { get { return false; } }

		internal static void Reset()
		{
			targetFrameRate = 0;
			loadedLevelName = string.Empty;
			internetReachability = NetworkReachability.NotReachable;
		}

		/// <summary>
		/// No scene is loaded here: the request is only recorded on EngineHost. The name overload
		/// also sets loadedLevelName at once, and the index overload leaves it as it was.
		/// </summary>
		public static void LoadLevel(string name)
		{
			EngineHost.ScenesAsked.Add(name);
			loadedLevelName = name;
		}

		public static void LoadLevel(int index)
		{
			EngineHost.ScenesAsked.Add(index.ToString());
		}

		public static void Quit()
		{
			// Nothing stops here; the host only gets a flag to read.
			EngineHost.QuitAsked = true;
		}

		public static void OpenURL(string url)
		{
			EngineHost.UrlsOpened.Add(url);
		}
	}

	public static class Debug
	{
		private static void Write(string kind, object message)
		{
			var line = kind + (message == null ? "Null" : message.ToString());
			EngineHost.Logs.Add(line);
			if (EngineHost.Echo) Console.WriteLine(line);
		}

		public static void Log(object message) { Write(string.Empty, message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public static class Resources
	{
		/// <summary>The Resources folder: the one copied beside the program unless the host points elsewhere.</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only text assets load here; a request for any other asset type gives null, where
			// Unity would load that asset. When several files share the name, the first in name
			// order is read.
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			var full = Path.Combine(Root, path.Replace('/', Path.DirectorySeparatorChar));
			var dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			var file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault();
			if (file == null) return null;
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
		}
	}

	/// <summary>A web request: a real HTTP GET, started at once.</summary>
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task<string> task;

		public WWW(string url)
		{
			task = Task.Run(() => client.GetStringAsync(url));
		}

		public bool isDone { get { return task.IsCompleted; } }

		/// <summary>The body once the request has succeeded, else "".</summary>
		public string text
		{
			get { return task.Status == TaskStatus.RanToCompletion ? task.Result : string.Empty; }
		}
	}
}
