// The host's side of the engine player: boots the game, runs frames at 60 fps and turns typed
// commands into clicks, touches, mouse, axes and trigger or collision contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Host
{
	public static class Player
	{
		/// <summary>
		/// Every frame advances this many seconds, and wait converts seconds to frames by it: wait
		/// 0.5 runs 30 frames.
		/// </summary>
		public const float Step = 1f / 60;

		/// <summary>
		/// Click's on-screen check measures against the fixed 1280 by 800 screen; the scenes are
		/// registered before MainMenu is loaded by name.
		/// </summary>
		public static void Boot(string prefsFile)
		{
			Screen.width = 1280; Screen.height = 800;
			PlayerPrefs.UseFile(prefsFile);
			Scenes.Register();
			Engine.LoadScene("MainMenu");
		}

		/// <summary>
		/// Input.EndFrame runs after every engine frame, closing that frame's input before the next
		/// one.
		/// </summary>
		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) { Engine.Frame(Step); Input.EndFrame(); }
		}

		/// <summary>
		/// The invariant culture keeps the decimal point a dot on any system; text that is not a
		/// number makes float.Parse throw.
		/// </summary>
		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		// Runs one command; the reply is the host's own answer (refusals, shown state).
		public static string Run(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return "";
			// rest is everything after the command word, spaces included, so click, show and the
			// contact commands accept names with spaces: click Btn_Start gives rest Btn_Start.
			string rest = line.Trim().Substring(w[0].Length).Trim();
			switch (w[0])
			{
				case "click": return Click(rest);
				case "touch":
					TouchPhase phase;
					// The phase is matched without regard to case; X and Y are required, and the
					// finger defaults to 0.
					if (w.Length < 4 || !Enum.TryParse(w[1], true, out phase)) return "usage: touch began|moved|stationary|ended X Y [FINGER]";
					Input.SetTouch(phase, Num(w[2]), Num(w[3]), w.Length > 4 ? int.Parse(w[4]) : 0);
					Frames(1);
					return "";
				case "mouse":
					if (w.Length < 4) return "usage: mouse down|up|move X Y";
					Input.mousePosition = new Vector3(Num(w[2]), Num(w[3]), 0);
					// move only sets the position; any word other than down releases the button.
					if (w[1] != "move") Input.SetMouseButton(0, w[1] == "down");
					Frames(1);
					return "";
				case "axis":
					// The value follows the last space, so the name may contain spaces: axis Mouse
					// X 0.5 sets Mouse X to 0.5. No frame runs here.
					int cut = rest.LastIndexOf(' ');
					if (cut < 0) return "usage: axis NAME VALUE";
					Input.SetAxis(rest.Substring(0, cut), Num(rest.Substring(cut + 1)));
					return "";
				case "wait":
					// Seconds round to the nearest frame count: 0.5 gives 30 frames and 0.01 gives
					// 1.
					Frames((int)Math.Round(Num(w[1]) / Step));
					return "";
				case "enter": return Contact(rest, "OnTriggerEnter");
				case "exit": return Contact(rest, "OnTriggerExit");
				case "hit": return Contact(rest, "OnCollisionEnter");
				case "show": return Show(rest);
				case "prefs": return PlayerPrefs.Dump();
				case "scene": return "scene: " + Application.loadedLevelName;
				default: return "unknown command: " + w[0];
			}
		}

		/// <summary>
		/// Only objects that are active in the hierarchy and have exactly this name, in
		/// Engine.Objects order.
		/// </summary>
		static List<GameObject> Named(string name)
		{
			return new List<GameObject>(Array.FindAll(Engine.Objects(), go => go.name == name && go.activeInHierarchy));
		}

		static GameObject Inactive(string name) { return Array.Find(Engine.Objects(), go => go.name == name); }

		// A press and a release at the centre of the shown texture, as a mouse and as a touch.
		static string Click(string name)
		{
			string why = "no object named " + name;
			foreach (GameObject go in Named(name))
			{
				GUITexture gui = go.GetComponent<GUITexture>();
				if (gui == null) { why = name + " has no GUITexture"; continue; }
				if (!gui.enabled) { why = name + " is disabled"; continue; }
				Vector2 c = gui.GetScreenRect().center;
				if (c.x < 0 || c.y < 0 || c.x > Screen.width || c.y > Screen.height) { why = name + " is off screen at " + c; continue; }
				Input.mousePosition = c;
				// Press and release fall in separate frames, so the press frame sees a began touch
				// and the release frame sees GetMouseButtonUp, the two ways ClickDetector takes a
				// click.
				Input.SetMouseButton(0, true);
				Input.SetTouch(TouchPhase.Began, c.x, c.y, 0);
				Frames(1);
				Input.SetMouseButton(0, false);
				Input.SetTouch(TouchPhase.Ended, c.x, c.y, 0);
				Frames(1);
				return "";
			}
			// An inactive object is looked for only when no active match exists, to tell a hidden
			// object from a missing one.
			if (why.StartsWith("no object") && Inactive(name) != null) why = name + " is hidden (inactive)";
			return "refused: " + why;
		}

		// The player's PlayerBody collider meets the named object.
		static string Contact(string name, string message)
		{
			Frames(1);
			GameObject body = GameObject.FindGameObjectWithTag("PlayerBody");
			List<GameObject> targets = Named(name);
			if (body == null || targets.Count == 0) return "refused: " + (body == null ? "no PlayerBody" : "no active object named " + name);
			GameObject car = GameObject.FindGameObjectWithTag("Player");
			// Only the first match gets the message: a collision is built from the Player-tagged
			// car, while trigger messages get the PlayerBody collider.
			if (message == "OnCollisionEnter") targets[0].SendMessage(message, new Collision(car));
			else targets[0].SendMessage(message, body.GetComponent<Collider>());
			Frames(1);
			return "";
		}

		public static string Show(string name)
		{
			GameObject go = Named(name).Count > 0 ? Named(name)[0] : Inactive(name);
			if (go == null) return "no object named " + name;
			// (parent inactive) marks an object whose own flag is on while an ancestor is off.
			StringBuilder s = new StringBuilder(name + ": active " + go.activeSelf + (go.activeSelf && !go.activeInHierarchy ? " (parent inactive)" : "") + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
			// Scale is shown only when x or y differs from 1.
			if (go.transform.localScale.x != 1 || go.transform.localScale.y != 1) s.Append(", scale " + go.transform.localScale);
			GUITexture gui = go.GetComponent<GUITexture>();
			if (gui != null) s.Append(", texture " + (gui.texture == null ? "none" : gui.texture.name) + ", enabled " + gui.enabled + ", alpha " + gui.color.a.ToString("0.00") + ", rect " + gui.GetScreenRect());
			GUIText text = go.GetComponent<GUIText>();
			// Newlines are escaped so the reply stays on one line.
			if (text != null) s.Append(", text \"" + text.text.Replace("\n", "\\n") + "\", enabled " + text.enabled + ", alpha " + text.color.a.ToString("0.00"));
			Renderer rend = go.GetComponent<Renderer>();
			if (rend != null) s.Append(", renderer " + rend.enabled);
			Light light = go.GetComponent<Light>();
			if (light != null) s.Append(", light " + light.intensity.ToString("0.00"));
			Rigidbody body = go.GetComponent<Rigidbody>();
			if (body != null) s.Append(", velocity " + body.velocity + (body.isKinematic ? ", kinematic" : ""));
			return s.ToString();
		}
	}
}
