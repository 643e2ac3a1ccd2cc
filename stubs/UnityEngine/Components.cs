// Stand-in for Unity's renderers, materials, collider, camera, audio source and assets. Nothing is
// drawn or heard: each keeps what the scripts set, the camera projects for a top-down orthographic
// view, and the audio source prints a line where a speaker would play.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material ownMaterial;
		public bool enabled = true;

		/// <summary>Each renderer has a material of its own, as Renderer.material gives in Unity.</summary>
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Texture mainTexture;
		public int renderQueue = 2000;
	}

	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>Looks straight down the Y axis; screen x follows world x, screen y world z, and
	/// screen z is the depth below the camera.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		float unitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 eye = transform.position;
			return new Vector3((world.x - eye.x) / unitsPerPixel + Screen.width / 2f, (world.z - eye.z) / unitsPerPixel + Screen.height / 2f, eye.y - world.y);
		}

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (screen.x - Screen.width / 2f) * unitsPerPixel, eye.y - screen.z, eye.z + (screen.y - Screen.height / 2f) * unitsPerPixel);
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Speak("Play", clip); }
		public void Stop() { isPlaying = false; Speak("Stop", clip); }
		public void PlayOneShot(AudioClip oneShot) { Speak("PlayOneShot", oneShot); }

		void Speak(string what, AudioClip sound)
		{
			Console.WriteLine("[audio] " + name + " " + what + (sound == null ? "" : " " + sound.name));
		}
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
