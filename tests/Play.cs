/*
 * Test harness that starts the game runtime in a fresh temporary folder, drives it with text
 * commands and captures its console output for assertions. The constructor resets every static
 * field the game keeps between scenes, redirects Console.Out, registers scenes and starts the
 * requested scene; Restart reloads a scene in the same folder. Because statics and Console.Out are
 * shared, an assembly attribute turns off parallel test runs. Dispose must run, usually through
 * using, to restore the console and remove the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class Play : IDisposable
{
	/// <summary>
	/// Captured once, before any Play redirects output, so Dispose can restore the real console.
	/// </summary>
	static readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// A new folder per Play, passed to Runtime.Start on every restart.
	/// </summary>
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "dressup-tests", Guid.NewGuid().ToString("N"));

	public Play(string scene = "Splash", int character = 0, int width = 720, int height = 1280)
	{
		// Static game state outlives scenes and earlier tests, so each Play resets it before the
		// first scene starts.
		Adtools_3.imaRewardVideo = Adtools_3.odgledanVideo = Adtools_3.canShowBanner = false;
		Adtools_3.pozivZaZvezdicu = true;
		GlavnaBiranje.unlocked2 = GlavnaBiranje.unlocked3 = GlavnaBiranje.unlocked4 = false;
		GlavnaBiranje.Instance = null;
		ButtonManager.Instance = null;
		ButtonManager.redBrojLika = character;
		ButtonManager.isMakeUp = ButtonManager.komadOdece = ButtonManager.buttonsDole = ButtonManager.settingsDole = 0;
		ButtonManager.hasCameraPremission = ButtonManager.HasReadWritePremission = false;
		ShopItemsScript.tabel = new int[14, 6];
		Splash.NextLevel = string.Empty;
		AD_tools2.reklamaUToku = false;
		Console.SetOut(output);
		Scenes.Register();
		Restart(scene, width, height);
		// Sound and music prefs are set to 1 only for tests that start in ScenaPlay, after its
		// scene has started.
		if (scene == "ScenaPlay")
		{
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("zvuk", 1);
		}
	}

	public string Output => output.ToString();

	public void Restart(string scene, int width = 720, int height = 1280) => Runtime.Start(Dir, width, height, scene);

	public Play Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Execute(command);
		return this;
	}

	/// <summary>
	/// Executes "wait 0.1" until the loop counter reaches the given seconds, recording a scene only
	/// when it differs from the last one, giving routes such as "ScenaMain &gt; Loading &gt;
	/// ScenaPlay".
	/// </summary>
	public string Route(float seconds)
	{
		List<string> levels = new List<string> { Application.loadedLevelName };
		for (float t = 0; t < seconds; t += 0.1f)
		{
			Program.Execute("wait 0.1");
			if (Application.loadedLevelName != levels[levels.Count - 1])
				levels.Add(Application.loadedLevelName);
		}
		return string.Join(" > ", levels);
	}

	public static bool Shown(string path) => GameObject.Find(path) != null;

	/// <summary>
	/// A missing object fails the test with its path instead of a null reference.
	/// </summary>
	public static T Get<T>(string path)
	{
		GameObject go = GameObject.Find(path);
		Assert.True(go != null, path + " is not shown");
		return go.GetComponent<T>();
	}

	/// <summary>
	/// Positions and scales are compared as Vector3 strings, so values match when they format
	/// alike.
	/// </summary>
	public static string At(float x, float y, float z = 0) => new Vector3(x, y, z).ToString();

	public void Dispose()
	{
		Console.SetOut(console);
		try
		{
			// An IOException while deleting the folder is swallowed, so cleanup never fails a
			// test.
			Directory.Delete(Dir, true);
		}
		catch (IOException)
		{
		}
	}
}
