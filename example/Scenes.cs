/*
 * Provides the scene-building helpers and registers the four scene builders by name. Each helper
 * creates a GameObject through Make, then adds the components its kind needs, such as
 * RectTransform, Image, Button, BoxCollider, SpriteRenderer or AudioSource. Press lays collider
 * buttons out on a grid driven by the static spot counter. MainCamera resets that counter, and
 * every registered builder calls it first, so each scene numbers its buttons from slot 0. Sprites
 * and audio clips are created in code from blank textures and empty clips.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Press places slot i at x = columns[i % 6] and y = 1.5 * (1 + i / 6), so slot 7 lands at (-5,
	/// 3). The x values leave a gap between -3.5 and 3.5.
	/// </summary>
	static readonly float[] columns = { -6.5f, -5f, -3.5f, 3.5f, 5f, 6.5f };
	static int spot;

	public static void Register()
	{
		Runtime.Register("Splash", BuildSplash);
		Runtime.Register("ScenaMain", BuildMain);
		// The Loading scene builds only the camera and the splash picture, without the language
		// buttons.
		Runtime.Register("Loading", () => SplashPicture());
		Runtime.Register("ScenaPlay", BuildPlay);
	}

	static void BuildSplash()
	{
		Splash splash = SplashPicture();
		Make("Adtools").AddComponent<Adtools_3>();
		Transform languages = Ui("Jezici", null).transform;
		string[] codes = "en bl cz de el fr hr hu nl pl ru sr sw ar es it pt ro tr in ko ms th vi zh".Split(' ');
		for (int i = 0; i < codes.Length; i++)
		{
			string code = "local_" + codes[i];
			// i % 5 and i / 5 lay the 25 language buttons out five per row, 120 apart across and
			// 80 apart down. The variable code is a per-pass copy, so each lambda keeps its own
			// language.
			UiButton(code, languages, -240 + 120 * (i % 5), -200 - 80 * (i / 5), () => splash.Lokalizacija(code));
		}
	}

	static Splash SplashPicture()
	{
		MainCamera(true, 5f, -10f);
		return Picture("Splash").AddComponent<Splash>();
	}

	static GameObject MainCamera(bool orthographic, float size, float z)
	{
		spot = 0;
		GameObject go = Make("Main Camera", null, 0, 0, z);
		Camera camera = go.AddComponent<Camera>();
		camera.orthographic = orthographic;
		camera.orthographicSize = size;
		camera.fieldOfView = 60f;
		return go;
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static GameObject Ui(string name, Transform parent, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = Make(name, parent, x, y, 0, active);
		go.AddComponent<RectTransform>();
		return go;
	}

	static GameObject UiImage(string name, Transform parent, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = Ui(name, parent, x, y, active);
		go.AddComponent<Image>().sprite = Blank(name);
		return go;
	}

	static GameObject UiButton(string name, Transform parent, float x, float y, UnityAction click)
	{
		GameObject go = Ui(name, parent, x, y);
		go.AddComponent<Button>().onClick.AddListener(click);
		return go;
	}

	/// <summary>
	/// Names and clicks pair by index, so clicks must be at least as many as names. The buttons
	/// form a row at y -450, 100 apart, starting at x -300.
	/// </summary>
	static void UiButtons(Transform parent, string names, params UnityAction[] clicks)
	{
		string[] name = names.Split(' ');
		for (int i = 0; i < name.Length; i++)
			UiButton(name[i], parent, -300 + 100 * i, -450, clicks[i]);
	}

	static GameObject Dialog(string name) => Ui(name, null, 0, 0, false);

	/// <summary>
	/// Parent must not be null, since its world z is read. The world position set here replaces the
	/// zero local position from Make.
	/// </summary>
	static GameObject Press(string name, Transform parent, bool active = true)
	{
		GameObject go = Make(name, parent, 0, 0, 0, active);
		int i = spot++;
		go.transform.position = new Vector3(columns[i % columns.Length], 1.5f * (1 + i / columns.Length), parent.position.z);
		go.AddComponent<BoxCollider>();
		if (name.Contains("btn") || name.Contains("elem"))
			Animated(go);
		return go;
	}

	static void Presses(Transform parent, string names)
	{
		foreach (string name in names.Split(' '))
			Press(name, parent);
	}

	static GameObject Animated(GameObject go)
	{
		go.AddComponent<Animation>().AddClip(new AnimationClip(), "DugmeAnim");
		return go;
	}

	static Transform Sliding(string name, Transform parent)
	{
		GameObject go = Animated(Make(name, parent));
		go.AddComponent<Animator>();
		return go.transform;
	}

	static Sprite Blank(string name)
	{
		Sprite sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	static GameObject Picture(string name, Transform parent = null, bool active = true)
	{
		GameObject go = Make(name, parent, 0, 0, 0, active);
		go.AddComponent<SpriteRenderer>().sprite = Blank(name);
		return go;
	}

	/// <summary>
	/// The clip holds seconds * 44100 mono samples at 44.1 kHz, so 0.3 s gives 13230 samples.
	/// </summary>
	static AudioSource Audio(GameObject go, float seconds)
	{
		AudioSource audio = go.AddComponent<AudioSource>();
		audio.clip = AudioClip.Create(go.name, (int)(seconds * 44100), 1, 44100, false);
		return audio;
	}

	static T Holder<T>(string name) where T : Component => Make(name).AddComponent<T>();
}
