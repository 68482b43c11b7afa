// Stand-in for the Unity 4 engine (UnityEngine.dll): value types, time, input, screen, cursor,
// resources, WWW, application, debug log, GL (draws nothing) and attributes, only the members that
// the game's scripts, the UI kit's stand-in and the player call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Has no components, so identity is an empty value, unlike Unity, whose identity has w set
		/// to 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect && this == (Rect)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode(); }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
	}

	/// <summary>Keys held this frame against those held last frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Before = new HashSet<KeyCode>();

		public static string inputString { get; private set; }
		public static bool anyKeyDown { get { return !s_Held.IsSubsetOf(s_Before); } }
		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Held.Contains(key) && !s_Before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !s_Held.Contains(key) && s_Before.Contains(key); }

		internal static void SetFrame(ICollection<KeyCode> held, string typed)
		{
			s_Before = s_Held;
			s_Held = new HashSet<KeyCode>(held);
			inputString = typed;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; internal set; }
		public static Resolution[] resolutions { get; internal set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		/// <summary>The player shows it; null is the system cursor.</summary>
		internal static Texture2D current;

		/// <summary>
		/// Keeps only the texture and ignores the hotspot and cursor mode, which Unity applies.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { current = texture; }
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

		/// <summary>The player adds the assets that the game loads by path.</summary>
		internal static void Add(string path, Object asset) { s_Assets[path] = asset; }

		public static Object Load(string path)
		{
			Object asset;
			return s_Assets.TryGetValue(path, out asset) ? asset : null;
		}

		/// <summary>
		/// Returns a request that is already done, at progress 1, whereas Unity's request can
		/// finish on a later frame.
		/// </summary>
		public static ResourceRequest LoadAsync(string path)
		{
			return new ResourceRequest { asset = Load(path), isDone = true, progress = 1 };
		}
	}

	/// <summary>
	/// Reads a file:// address from the file that its path names, its host part aside.
	/// </summary>
	public class WWW
	{
		public byte[] bytes { get; private set; }
		/// <summary>
		/// Reads only file addresses, at once, and gives empty bytes for a missing file where Unity
		/// reports an error.
		/// </summary>
		public WWW(string url)
		{
			string rest = url.Substring("file://".Length);
			string path = rest.Substring(Math.Max(0, rest.IndexOf('/')));
			bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
		}

		/// <summary>Sized from the PNG or JPEG header.</summary>
		public Texture2D texture
		{
			get
			{
				// Gives a texture with no pixels, sized from the header or 8 by 8 without one,
				// whereas Unity's texture holds the image.
				byte[] b = bytes;
				if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P')
					return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
				for (int i = 2; i + 8 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
					if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xC2)
						return new Texture2D(b[i + 7] << 8 | b[i + 8], b[i + 5] << 8 | b[i + 6]);
				return new Texture2D(8, 8);
			}
		}
	}

	public static class Application
	{
		/// <summary>The game's data folder, DV_Data in the folder that the player starts in.</summary>
		public static string dataPath { get; internal set; }

		/// <summary>Sends OnApplicationQuit to every behaviour and ends the player's run.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Engine.s_Behaviours.ToArray())
				if (b.m_Awoken)
					Engine.Call(b, "OnApplicationQuit", null);
			Engine.quitRequested = true;
		}
	}

	/// <summary>Writes to the standard error, as the engine writes its log file.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	/// <summary>Draws nothing: no renderer is rebuilt.</summary>
	public static class GL
	{
		public const int QUADS = 7;
		public static void Color(Color c) { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class PropertyAttribute : Attribute { }
	public sealed class MultilineAttribute : PropertyAttribute { }
	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// Keeps no type, so nothing adds the required component, unlike Unity.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
