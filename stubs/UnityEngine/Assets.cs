// Stand-in for the Unity 4 engine (UnityEngine.dll): renderers, materials, textures, movies,
// sprites, sound, particles, GUI text, animator and camera. Nothing is drawn or heard: each keeps
// the state that the game's scripts set and read, and plays for its length of game time.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, while Unity returns null when no shader of that name
		/// exists.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();

		public Color color;
		public Shader shader { get; private set; }

		public Material(string contents) { shader = new Shader { name = contents }; }
		public Material(Shader shader) { this.shader = shader; }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		/// <summary>
		/// Draws nothing and always returns true, while in Unity this activates the pass for
		/// rendering.
		/// </summary>
		public bool SetPass(int pass) { return true; }
		public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture texture;
			return m_Textures.TryGetValue(propertyName, out texture) ? texture : null;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			m_Offsets.TryGetValue(propertyName, out offset);
			return offset;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>Plays for its duration of game time.</summary>
	public class MovieTexture : Texture
	{
		[System.NonSerialized] float m_Start = float.NegativeInfinity;

		public float duration { get; private set; }

		public MovieTexture(float duration) { this.duration = duration; }

		public bool isPlaying { get { return Time.time < m_Start + duration; } }
		public void Play() { m_Start = Time.time; }
		public void Stop() { m_Start = float.NegativeInfinity; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public Sprite(Texture2D texture) { this.texture = texture; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>Plays for the clip's length unless looping.</summary>
	public class AudioSource : Behaviour
	{
		[System.NonSerialized] float m_Start = float.NegativeInfinity;

		public AudioClip clip;
		public bool loop;

		public bool isPlaying
		{
			get { return clip != null && (loop ? m_Start <= Time.time : Time.time < m_Start + clip.length); }
		}

		public void Play() { m_Start = Time.time; }
		public void Stop() { m_Start = float.NegativeInfinity; }
	}

	/// <summary>Plays from its creation until its duration ends or Stop.</summary>
	public class ParticleSystem : Component
	{
		[System.NonSerialized] float m_Start = Time.time;

		public float duration = 5;

		public bool isPlaying { get { return Time.time < m_Start + duration; } }
		public void Stop() { m_Start = float.NegativeInfinity; }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>For an orthographic camera: pixels from the screen's bottom left.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// Only an orthographic camera is handled here, and the camera's rotation is ignored,
			// while Unity's projection accounts for rotation and for perspective cameras.
			float pixelWidth = rect.width * Screen.width, pixelHeight = rect.height * Screen.height;
			Vector3 p = position - transform.position;
			return new Vector3(
				rect.x * Screen.width + (p.x / (2 * orthographicSize * pixelWidth / pixelHeight) + 0.5f) * pixelWidth,
				rect.y * Screen.height + (p.y / (2 * orthographicSize) + 0.5f) * pixelHeight,
				p.z);
		}
	}
}
