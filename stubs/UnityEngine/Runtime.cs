// Stand-in for the Unity player loop (see README.md): scene loading, the life cycle, coroutines,
// frames in game time, and the input the host feeds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool building;
		internal static int frameCount;
		internal static string pendingLevel;
		internal static readonly List<string> pendingShots = new List<string>();
		public static bool quit;

		internal static double Now => frameCount / 60.0;

		public static void Register(string sceneName, Action builder) => scenes[sceneName] = builder;

		public static void Log(string line) => Console.WriteLine(line);

		public static void Start(string dataDir, int width, int height, string firstScene)
		{
			objects.Clear();
			coroutines.Clear();
			pendingShots.Clear();
			pendingLevel = null;
			frameCount = 0;
			quit = false;
			Input.Reset();
			AndroidActivity.Reset();
			Screen.width = width;
			Screen.height = height;
			Directory.CreateDirectory(dataDir);
			Application.persistentDataPath = Path.GetFullPath(dataDir);
			Load(firstScene);
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Input.BeginFrame();
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && script.awoken && script.isActiveAndEnabled)
				{
					script.started = true;
					Invoke(script, "Start");
				}
			foreach (MonoBehaviour script in Scripts().Where(s => s.started && s.isActiveAndEnabled).ToArray())
				if (script.isActiveAndEnabled)
					Invoke(script, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && frameCount >= c.resumeFrame && Now >= c.resumeAt - 1e-9)
					Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour script in Scripts())
				if (script.started && script.isActiveAndEnabled)
					Invoke(script, "LateUpdate");
			foreach (string file in pendingShots)
				File.WriteAllBytes(Application.persistentDataPath + file, Blank(Screen.width, Screen.height).EncodeToPNG());
			pendingShots.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
			Input.EndFrame();
		}

		static Texture2D Blank(int width, int height)
		{
			Texture2D shot = new Texture2D(width, height);
			shot.SetPixels(Enumerable.Repeat(Color.black, width * height).ToArray());
			return shot;
		}

		static MonoBehaviour[] Scripts() => objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();

		static void Load(string scene)
		{
			foreach (GameObject go in objects)
				if (!Root(go).keep)
					go.destroyed = true;
			objects.RemoveAll(go => go.destroyed);
			foreach (Coroutine c in coroutines)
				c.done |= c.owner.dead;
			if (!scenes.TryGetValue(scene, out Action builder))
			{
				Debug.LogError("Scene '" + scene + "' couldn't be loaded");
				return;
			}
			Application.loadedLevelName = scene;
			int first = objects.Count;
			building = true;
			try
			{
				builder();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (ReferenceEquals(go.transform.parent, null))
					Wake(go);
		}

		static GameObject Root(GameObject go) => ReferenceEquals(go.transform.parent, null) ? go : Root(go.transform.parent.gameObject);

		internal static void Wake(GameObject go)
		{
			foreach (AudioSource audio in go.components.OfType<AudioSource>())
				audio.Switch(audio.enabled);
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
				if (go.activeInHierarchy)
					Enable(script, script.enabled);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Wake(child.gameObject);
		}

		internal static void Enable(MonoBehaviour script, bool on)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Invoke(script, "Awake");
			}
			if (on && !script.live && script.isActiveAndEnabled)
			{
				script.live = true;
				Invoke(script, "OnEnable");
			}
			else if (!on && script.live)
			{
				script.live = false;
				Invoke(script, "OnDisable");
			}
		}

		internal static void Sleep(GameObject go)
		{
			foreach (AudioSource audio in go.components.OfType<AudioSource>())
				audio.Switch(false);
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (script.live)
				{
					script.live = false;
					Invoke(script, "OnDisable");
				}
				foreach (Coroutine c in coroutines)
					c.done |= c.owner == script;
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Sleep(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			if (routine == null)
				return c;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.LogException(e);
				return;
			}
			c.resumeFrame = frameCount + 1;
			// Any other yielded value, such as WaitForFixedUpdate or a nested Coroutine, waits
			// just one frame, while Unity waits for the physics step or for the nested coroutine
			// to end.
			c.resumeAt = c.routine.Current is WaitForSeconds wait ? Now + wait.seconds : 0;
		}

		static void Invoke(MonoBehaviour script, string name)
		{
			MethodInfo method = FindMethod(script.GetType(), name);
			if (method != null && method.GetParameters().Length == 0)
				Call(script, method, null);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal int resumeFrame;
		internal double resumeAt;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second, the same step Runtime.Now counts frames in, while
		/// Unity measures real frame time.
		/// </summary>
		public static float deltaTime => 1f / 60f;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		static Vector3 nextPosition;
		static bool nextDown, nextUp, down, up;
		static readonly HashSet<KeyCode> nextKeysDown = new HashSet<KeyCode>(), nextKeysUp = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Only button 0 is ever reported.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		public static void SetMouse(Vector3 position, bool down, bool up)
		{
			nextPosition = position;
			nextDown |= down;
			nextUp |= up;
		}

		public static void SetKey(KeyCode key, bool down, bool up)
		{
			if (down)
				nextKeysDown.Add(key);
			if (up)
				nextKeysUp.Add(key);
		}

		internal static void BeginFrame()
		{
			mousePosition = nextPosition;
			down = nextDown;
			up = nextUp;
			keysDown.UnionWith(nextKeysDown);
			keysUp.UnionWith(nextKeysUp);
			nextDown = nextUp = false;
			nextKeysDown.Clear();
			nextKeysUp.Clear();
		}

		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear();
			keysUp.Clear();
		}

		internal static void Reset()
		{
			BeginFrame();
			EndFrame();
			nextPosition = mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; internal set; }

		public static void LoadLevel(string name) => Runtime.pendingLevel = name;
		/// <summary>
		/// Only logs the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Runtime.Log("OpenURL: " + url);
		/// <summary>
		/// superSize is ignored, and at the end of the frame a black PNG of Screen.width x
		/// Screen.height is written to persistentDataPath with the name appended directly, while
		/// Unity captures the rendered screen.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) => Runtime.pendingShots.Add(filename);

		public static void Quit()
		{
			Runtime.Log("Application.Quit");
			// Unity ends the application, while here a flag only stops Runtime.Wait from running
			// more frames.
			Runtime.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);

		public static void LogException(Exception e) =>
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(FilePath)
						? File.ReadAllLines(FilePath).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			// Each Set rewrites the whole file at once, while Unity writes on Save or on quit.
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
		}

		static string Get(string key) => Values.TryGetValue(key, out string v) ? v : null;

		public static bool HasKey(string key) => Get("i:" + key) != null || Get("s:" + key) != null;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Get("i:" + key) is string v ? int.Parse(v) : defaultValue;
		public static void SetInt(string key, int value) => Set("i:" + key, value.ToString());
		public static string GetString(string key) => GetString(key, string.Empty);
		public static string GetString(string key, string defaultValue) => Get("s:" + key) ?? defaultValue;
		public static void SetString(string key, string value) => Set("s:" + key, value);
	}

	public static class Resources
	{
		static string Root => Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");

		/// <summary>
		/// Only PNG files under Assets/Resources beside the program are found, and each loads as a
		/// Texture2D whatever type the caller wants.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(Root, path + ".png");
			return File.Exists(file) ? LoadTexture(file) : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = Path.Combine(Root, path);
			if (!Directory.Exists(folder))
				return new T[0];
			return Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(f =>
			{
				Texture2D texture = LoadTexture(f);
				Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				sprite.name = texture.name;
				return sprite;
			}).OfType<T>().ToArray();
		}

		static Texture2D LoadTexture(string file)
		{
			Texture2D texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(file) };
			texture.LoadImage(File.ReadAllBytes(file));
			return texture;
		}

		/// <summary>
		/// Does nothing here, while Unity frees assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}
}
