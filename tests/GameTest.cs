using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh game: statics cleared, prefs in memory, output captured.
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		foreach (FieldInfo f in typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		typeof(Prime31.PlayGameServices).GetField("ms_signedIn", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		SoundControl.Sound = true;
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Input.Reset();
		PlayerPrefs.UseFile(null);
		IntegerPGS.Instance.unlocked.Clear();
		Engine.errors.Clear();
		Scenes.Register();
		Console.SetOut(output);
	}

	// Loads a scene made of the objects the test builds.
	protected static void Build(Action build)
	{
		Engine.RegisterScene("Test", build);
		Engine.LoadScene("Test");
	}

	protected static void Frames(int count) { Player.Frames(count); }

	protected static string Run(string command) { return Player.Run(command); }

	protected static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }

	protected static GameObject Find(string name) { return Array.Find(Engine.Objects(), go => go.name == name); }

	protected static void Click(string name) { Assert.Equal("", Run("click " + name)); }

	protected static void Enter(string name) { Assert.Equal("", Run("enter " + name)); }

	protected static void Wait(float seconds) { Run("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	// Shown and on the screen, as a click needs it.
	protected static bool OnScreen(string name)
	{
		GUITexture gui = Find(name).guiTexture;
		Vector2 c = gui.GetScreenRect().center;
		return gui.enabled && gui.gameObject.activeInHierarchy && c.x >= 0 && c.y >= 0 && c.x <= Screen.width && c.y <= Screen.height;
	}

	// The menu once its intro page is in.
	protected static void Menu()
	{
		Engine.LoadScene("MainMenu");
		Wait(4.5f);
	}

	// A driving or stunt scene, loaded as the menu or an activator would.
	protected static void Drive(string scene)
	{
		StaticVariables.sv_gameModeSelected = scene;
		Engine.LoadScene(scene);
		Frames(1);
	}

	// How often the game has printed the text.
	protected int Count(string text)
	{
		string s = output.ToString();
		int n = 0;
		for (int i = s.IndexOf(text); i >= 0; i = s.IndexOf(text, i + text.Length)) n++;
		return n;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.errors);
	}
}
