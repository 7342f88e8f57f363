// The host: it stands in for the Unity player, building the scenes, running the frames and feeding the input typed on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Reads the arguments as flag/value pairs, then starts the runtime and feeds it standard input
	/// line by line. The usage line is printed and 2 returned for any of these: an unknown flag, a
	/// --data with no value, or a --screen value that is not two integers around 'x'. "--screen
	/// 1080x1920" sets width 1080 and height 1920, while "--screen 1080" splits into one part and
	/// fails.
	/// </summary>
	static int Main(string[] args)
	{
		int width = 720, height = 1280;
		string data = "playerdata";
		for (int i = 0; i < args.Length; i += 2)
		{
			// A flag given last has no value, so it gets the empty string, which both branches
			// below reject.
			string value = i + 1 < args.Length ? args[i + 1] : string.Empty;
			string[] size = value.Split('x');
			if (args[i] == "--data" && value != string.Empty)
				data = value;
			else if (args[i] != "--screen" || size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height))
			{
				Console.Error.WriteLine("usage: Example [--screen WxH] [--data DIR]");
				return 2;
			}
		}
		// Register comes first so that "Splash", the name passed to Runtime.Start, is already
		// bound to its builder.
		Scenes.Register();
		Runtime.Start(data, width, height, "Splash");
		string line;
		// The loop ends on Runtime.quit, on end of input, or on "quit". Runtime.quit is tested
		// before ReadLine, so no line is consumed after it is set.
		while (!Runtime.quit && (line = Console.ReadLine()) != null && Execute(line))
		{
		}
		return 0;
	}

	/// <summary>
	/// Splits the line at the first space into a command and a trimmed argument, so "wait 0.5"
	/// gives "wait" and "0.5". Returns false only for "quit". A key name that Enum.TryParse
	/// rejects, or a wait time that is not a number, falls through to the unknown-command log.
	/// Empty lines and lines starting with "#" pass silently.
	/// </summary>
	public static bool Execute(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		if (command == "quit")
			return false;
		if (command == "tap")
			Tap(arg);
		else if (command == "scroll")
			Scroll(arg);
		else if (command == "key" && Enum.TryParse(arg, out KeyCode key))
		{
			Runtime.Log("> key " + key);
			// Key down and key up are each followed by their own frame, so the press and the
			// release are seen in separate frames.
			Input.SetKey(key, true, false);
			Runtime.Frame();
			Input.SetKey(key, false, true);
			Runtime.Frame();
		}
		else if (command == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			Runtime.Log("> wait " + arg + " s");
			Runtime.Wait(seconds);
		}
		else if (command == "show")
			Show(arg);
		else if (command != string.Empty && !command.StartsWith("#"))
			Runtime.Log("> unknown command: " + line + " (tap NAME, scroll PATH VALUE, key Escape, wait SECONDS, show PATH, quit)");
		return true;
	}

	/// <summary>
	/// Logs any exception from a handler through Debug.LogException, so a failing listener is
	/// reported and the input loop carries on.
	/// </summary>
	static void Safely(Action action)
	{
		try
		{
			action();
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// GameObject.Find sees only active objects and reads '/' as a hierarchy path, so inactive
	/// dialogs cannot be targeted. A miss is logged and returns null, which every caller checks.
	/// </summary>
	static GameObject Find(string command, string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			Runtime.Log("> " + command + " " + name + ": no active object by that name");
		return go;
	}

	/// <summary>
	/// Adds the world position to the screen centre: on 720x1280, an object at (0, -250) maps to
	/// (360, 390).
	/// </summary>
	static Vector3 UiPoint(GameObject go) => new Vector3(Screen.width / 2f, Screen.height / 2f) + go.transform.position;

	/// <summary>
	/// The between action runs after the down frame and before the release, while the mouse is
	/// still held.
	/// </summary>
	static void Press(Vector3 down, Vector3 up, Action between)
	{
		Input.SetMouse(down, true, false);
		Runtime.Frame();
		between();
		Input.SetMouse(up, false, true);
		Runtime.Frame();
	}

	static void Tap(string name)
	{
		GameObject go = Find("tap", name);
		if (go == null)
			return;
		Button button = go.GetComponent<Button>();
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (button != null)
		{
			GraphicRaycaster raycaster = null;
			// The nearest GraphicRaycaster, on the object or an ancestor, decides whether a tap
			// reaches the button. In the main scene the one on Characters (charactersCollider)
			// gates Button1..4. When it is disabled, the tap is logged as unreachable and onClick
			// is skipped.
			for (Transform t = go.transform; t != null && raycaster == null; t = t.parent)
				raycaster = t.GetComponent<GraphicRaycaster>();
			bool reached = go.activeInHierarchy && (raycaster == null || raycaster.enabled);
			Runtime.Log("> tap " + name + (reached ? ": click" : ": can't be reached, its canvas's GraphicRaycaster is off"));
			Vector3 point = UiPoint(go);
			Press(point, point, () => { if (reached) Safely(button.onClick.Invoke); });
		}
		else if (box != null)
		{
			// z is zeroed so the ray starts at the projected collider centre. The 30-unit raycast
			// only names the nearest collider for the log, and the press calls nothing, so any
			// response comes from code that reads the mouse state.
			Vector3 point = Camera.main.WorldToScreenPoint(go.transform.position + box.center);
			point.z = 0;
			RaycastHit hit;
			string nearest = Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit, 30f) ? hit.transform.name : "nothing";
			Runtime.Log("> tap " + name + ": finger at " + point + ", nearest collider there: " + nearest);
			Press(point, point, () => { });
		}
		else
			Runtime.Log("> tap " + name + ": it has neither a Button nor a BoxCollider");
	}

	static void Scroll(string arg)
	{
		// Splitting at the last space lets paths contain spaces, so "Canvas/Panel/Scroll
		// View/Scrollbar 0.25" gives that path and 0.25.
		int space = arg.LastIndexOf(' ');
		float value = 0;
		if (space < 0 || !float.TryParse(arg.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			Runtime.Log("> scroll needs PATH VALUE");
			return;
		}
		string path = arg.Substring(0, space);
		GameObject go = Find("scroll", path);
		Scrollbar scrollbar = go == null ? null : go.GetComponent<Scrollbar>();
		if (go != null && scrollbar == null)
			Runtime.Log("> scroll " + path + ": it has no Scrollbar");
		if (scrollbar == null)
			return;
		Vector3 point = UiPoint(go);
		// Setting Scrollbar.value invokes its onValueChanged listeners, hence Safely. A frame
		// follows while the mouse is still held, then the release lands 10 px to the left.
		Press(point, point - new Vector3(10, 0), () =>
		{
			Safely(() => scrollbar.value = value);
			Runtime.Frame();
		});
		Runtime.Log("> scroll " + path + ": dragged to " + value + ", released 10 px to the left; now " + scrollbar.value.ToString("F3", CultureInfo.InvariantCulture));
	}

	static void Show(string path)
	{
		GameObject go = Find("show", path);
		if (go == null)
			return;
		Transform t = go.transform;
		Runtime.Log("> show " + path + ": active " + go.activeInHierarchy + ", position " + t.position + ", localPosition " + t.localPosition + ", localScale " + t.localScale);
		string children = string.Empty;
		for (int i = 0; i < t.childCount; i++)
			children += (i > 0 ? ", " : string.Empty) + t.GetChild(i).name + (t.GetChild(i).gameObject.activeSelf ? string.Empty : " (inactive)");
		if (children != string.Empty)
			Runtime.Log("  children: " + children);
		// Returns the first MonoBehaviour, which on UI objects can be a built-in component such as
		// Image.
		MonoBehaviour script = go.GetComponent<MonoBehaviour>();
		if (script != null)
			Runtime.Log("  script " + script.GetType().Name + (script.enabled ? string.Empty : " (disabled)"));
		if (go.GetComponent<Image>() is Image image)
			Runtime.Log("  Image sprite " + SpriteName(image.sprite) + (image.enabled ? string.Empty : " (disabled)"));
		// SpriteRenderer is itself a Renderer, so it is tested first, and the else-if avoids a
		// second report.
		if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
			Runtime.Log("  SpriteRenderer sprite " + SpriteName(sprite.sprite));
		else if (go.GetComponent<Renderer>() is Renderer renderer)
			Runtime.Log("  Renderer texture " + (renderer.material.mainTexture == null ? "none" : renderer.material.mainTexture.width + "x" + renderer.material.mainTexture.height));
		if (go.GetComponent<Text>() is Text text)
			Runtime.Log("  Text \"" + text.text + "\", fontSize " + text.fontSize + ", lineSpacing " + text.lineSpacing);
		if (go.GetComponent<Scrollbar>() is Scrollbar scrollbar)
			Runtime.Log("  Scrollbar value " + scrollbar.value.ToString("F3", CultureInfo.InvariantCulture) + ", numberOfSteps " + scrollbar.numberOfSteps);
		if (go.GetComponent<Button>() != null)
			Runtime.Log("  Button");
		if (go.GetComponent<GraphicRaycaster>() is GraphicRaycaster raycaster)
			Runtime.Log("  GraphicRaycaster " + (raycaster.enabled ? "enabled" : "disabled"));
		if (go.GetComponent<BoxCollider>() is BoxCollider box)
			Runtime.Log("  BoxCollider " + (box.enabled ? "enabled" : "disabled"));
		if (go.GetComponent<AudioSource>() is AudioSource audio)
			Runtime.Log("  AudioSource " + (audio.isPlaying ? "playing " : "not playing ") + (audio.clip == null ? "no clip" : audio.clip.name) + ", volume " + audio.volume + (audio.enabled ? string.Empty : " (disabled)"));
		if (go.GetComponent<Animator>() is Animator animator)
			Runtime.Log("  Animator last trigger " + (animator.lastTrigger ?? "none") + (animator.enabled ? string.Empty : " (disabled)"));
		if (go.GetComponent<Animation>() is Animation animation)
			Runtime.Log("  Animation last played " + (animation.lastPlayed ?? "none") + (animation.enabled ? string.Empty : " (disabled)"));
		if (go.GetComponent<ParticleSystem>() is ParticleSystem particles)
			Runtime.Log("  ParticleSystem " + (particles.isPlaying ? "playing" : "stopped"));
	}

	static string SpriteName(Sprite sprite) => sprite == null ? "none" : sprite.name;
}
