// Stand-in for the engine's built-in components and assets (GUITexture, GUIText, Rigidbody,
// Collider, Renderer, Light, Camera, AudioSource, textures, clips) and the GUI calls. Nothing is
// drawn or heard: sounds are written to standard output.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The transform's position is a fraction of the screen; the inset is in pixels.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public TextAnchor anchor;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The first active, enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled && c.tag == "MainCamera") return c;
				}
				return null;
			}
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Say("play", clip); }
		public void Stop() { Say("stop", clip); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Say("play", clip); }

		static void Say(string what, AudioClip clip)
		{
			if (AudioListener.volume > 0) Debug.Log("[sound] " + what + " " + (clip == null ? "(no clip)" : clip.name));
		}
	}

	public sealed class HideInInspector : Attribute { }
	public sealed class SerializeField : Attribute { }

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
