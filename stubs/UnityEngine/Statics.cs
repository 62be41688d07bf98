// Stand-in for the engine's static services: Time, Screen, Input (set by a host), Application
// (scene loads through Engine), PlayerPrefs (memory, written through to a plain-text file the host
// names), Debug (standard output) and Resources (what a host registers).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<int, Vector2> lastTouch = new Dictionary<int, Vector2>();
		static Touch[] current = new Touch[0];

		public static Vector3 mousePosition;
		public static bool multiTouchEnabled;
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		// Host side: what the next frame sees.
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetMouseButton(int button, bool pressed)
		{
			if (pressed && !held[button]) down[button] = true;
			if (!pressed && held[button]) up[button] = true;
			held[button] = pressed;
		}
		public static void SetTouch(TouchPhase phase, float x, float y, int finger)
		{
			Vector2 p = new Vector2(x, y), last;
			Vector2 delta = phase != TouchPhase.Began && lastTouch.TryGetValue(finger, out last) ? p - last : Vector2.zero;
			lastTouch[finger] = p;
			Touch t = new Touch { fingerId = finger, position = p, deltaPosition = delta, phase = phase };
			Touch[] more = new Touch[current.Length + 1];
			current.CopyTo(more, 0);
			more[current.Length] = t;
			current = more;
		}
		// Clears what lasts one frame: button edges and touches.
		public static void EndFrame()
		{
			Array.Clear(down, 0, 3); Array.Clear(up, 0, 3);
			current = new Touch[0];
		}
		public static void Reset()
		{
			EndFrame(); Array.Clear(held, 0, 3); axes.Clear(); lastTouch.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public sealed class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }

		// The load happens at the end of the frame.
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			// The scene is ready at once and comes in at the end of the frame.
			Engine.RequestLoad(name);
			return new AsyncOperation { progress = Engine.HasScene(name) ? 0.9f : 0 };
		}

		public static float GetStreamProgressForLevel(string name) { return Engine.HasScene(name) ? 1 : 0; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		// Reads the file (one "key int|float value" a line) and writes every change through to it.
		public static void UseFile(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split(' ');
				if (p.Length != 3) continue;
				if (p[1] == "int") values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
			}
		}

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { values[key] = value; Save(); }

		public static string Dump()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add(kv.Key + (kv.Value is int ? " int " : " float ") + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			return string.Join("\n", lines);
		}

		static void Save() { if (path != null) File.WriteAllText(path, Dump() + "\n"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// Host side: an object registered here leaves the scene and becomes an asset.
		public static void Register(string name, Object asset)
		{
			if (asset is GameObject) Engine.MakeAsset((GameObject)asset);
			assets[name] = asset;
		}

		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
	}
}
