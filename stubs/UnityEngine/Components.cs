// Stand-in for the Unity 4.6 engine (not Unity's code): the built-in components and assets that the
// game's scripts call: cameras, renderers, sprites, textures, sound, lights, animations.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera that looks along its transform's forward.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public static Camera[] allCameras
		{
			get { return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray(); }
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>
		/// Every camera counts as orthographic here; Unity casts a perspective camera's ray from
		/// its position.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Quaternion r = transform.rotation;
			Vector3 origin = transform.position
				+ r * Vector3.right * ((p.x / Screen.width * 2 - 1) * halfWidth)
				+ r * Vector3.up * ((p.y / Screen.height * 2 - 1) * orthographicSize);
			return new Ray(origin, r * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Quaternion r = transform.rotation;
			Vector3 d = p - transform.position;
			return new Vector3(
				(Vector3.Dot(d, r * Vector3.right) / halfWidth + 1) / 2 * Screen.width,
				(Vector3.Dot(d, r * Vector3.up) / orthographicSize + 1) / 2 * Screen.height,
				Vector3.Dot(d, r * Vector3.forward));
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Rect rect;
		/// <summary>
		/// Only the rect and the texture's name are kept; Unity's sprite also keeps its texture and
		/// pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect, name = texture.name };
		}
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	/// <summary>Plays nothing; it remembers what it was asked to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying;
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }

		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	/// <summary>Runs no clip; it remembers the last one asked for.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		/// <summary>
		/// Always true; Unity returns false when no clip can be played.
		/// </summary>
		public bool Play() { playing = "default"; return true; }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}
