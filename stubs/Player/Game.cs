// The start: does the engine's part and no more. It builds the first scene (Scenes.cs), runs
// frames of 1/60 s, and turns typed command lines into key presses, clicks, hovers and input, as
// the engine and the UI kit's camera would; `show` prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

namespace Player
{
	public class Game
	{
		const float m_FrameTime = 1f / 60;

		[DllImport("user32.dll")]
		static extern bool SetWindowText(IntPtr window, string text);
		[DllImport("user32.dll")]
		static extern int GetWindowText(IntPtr window, StringBuilder text, int size);

		/// <summary>
		/// Starts the game in the working directory, which holds its data folder: the window gets
		/// its title, the screen its modes, and the first scene is loaded.
		/// </summary>
		public Game(string title, bool fullScreen)
		{
			Engine.Reset();
			Application.dataPath = System.IO.Path.GetFullPath("DV_Data");
			SetWindowText((IntPtr)1, title);
			Screen.resolutions = new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1024, height = 768 }, new Resolution { width = 1920, height = 1080 } };
			Screen.SetResolution(1024, 768, fullScreen);
			Scenes.Load();
		}

		public bool quit { get { return Engine.quitRequested; } }

		/// <summary>Runs frames for this much game time, until the game quits.</summary>
		public void Wait(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / m_FrameTime)); i > 0 && !quit; i--)
				Engine.Frame(m_FrameTime, new KeyCode[0], string.Empty);
		}

		/// <summary>Holds the key for one frame, with the typed text, then releases it for one.</summary>
		void Press(KeyCode key, string typed)
		{
			Engine.Frame(m_FrameTime, new[] { key }, typed);
			Wait(m_FrameTime);
		}

		static KeyCode KeyOf(char c)
		{
			return c == ' ' ? KeyCode.Space : (KeyCode)char.ToLowerInvariant(c);
		}

		/// <summary>
		/// The active objects of that name, the current screen and the first scene alike, in
		/// hierarchy order.
		/// </summary>
		static List<GameObject> Named(string name)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject root in Engine.s_Objects.ToArray())
				if (ReferenceEquals(root.transform.parent, null))
					Collect(root, found, name);
			return found;
		}

		static void Collect(GameObject go, List<GameObject> found, string name)
		{
			if (!go.activeInHierarchy)
				return;
			if (name == null || go.name == name)
				found.Add(go);
			foreach (Transform child in go.transform)
				Collect(child.gameObject, found, name);
		}

		/// <summary>NAME or NAME#N: the N-th active object of that name, from 1.</summary>
		static GameObject Target(string reference)
		{
			int hash = reference.LastIndexOf('#'), index = 1;
			if (hash > 0 && int.TryParse(reference.Substring(hash + 1), out index))
				reference = reference.Substring(0, hash);
			List<GameObject> found = Named(reference);
			return index >= 1 && index <= found.Count ? found[index - 1] : null;
		}

		/// <summary>The kit delivers no pointer event to a button that is off.</summary>
		static bool IsOff(GameObject go)
		{
			UIButton button = go.GetComponent<UIButton>();
			UIImageButton imageButton = go.GetComponent<UIImageButton>();
			return (button != null && !button.isEnabled) || (imageButton != null && !imageButton.isEnabled);
		}

		/// <summary>Runs one command line; returns what it prints.</summary>
		public string Do(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string command = words[0], rest = words.Length > 1 ? words[1] : string.Empty;
			string[] args = rest.Split(new[] { ' ' }, 2);
			switch (command)
			{
				case "":
					return string.Empty;
				case "wait":
					Wait(rest.Length == 0 ? 1 : float.Parse(rest, CultureInfo.InvariantCulture));
					return string.Empty;
				case "key":
					KeyCode key;
					if (!Enum.TryParse(rest, true, out key))
						return "no key " + rest + "\n";
					Press(key, string.Empty);
					return string.Empty;
				case "type":
					foreach (char c in rest)
						Press(KeyOf(c), c.ToString());
					return string.Empty;
				case "click":
				case "hover":
				case "input":
					GameObject target = Target(args[0]);
					if (target == null)
						return "no active object " + args[0] + "\n";
					if (command == "input")
						target.GetComponent<UIInput>().text = args.Length > 1 ? args[1] : string.Empty;
					else if (IsOff(target))
						return args[0] + " is off\n";
					else if (command == "click")
						target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					else
						target.SendMessage("OnHover", args.Length > 1 && args[1] == "on", SendMessageOptions.DontRequireReceiver);
					Wait(m_FrameTime);
					return string.Empty;
				case "show":
					return Show();
				case "quit":
					Application.Quit();
					return string.Empty;
			}
			return "unknown command " + command + "\n";
		}

		/// <summary>
		/// The window title, resolution, cursor, music, and each active object with its label,
		/// GUI text, input, texture, sprite fill and button state.
		/// </summary>
		public string Show()
		{
			StringBuilder title = new StringBuilder(256);
			GetWindowText((IntPtr)1, title, title.Capacity);
			StringBuilder s = new StringBuilder();
			s.AppendLine("window: " + title);
			s.AppendLine("screen: " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : " windowed"));
			s.AppendLine("cursor: " + (Cursor.current == null ? "system" : Cursor.current.name));
			SoundController sound = MainGameController.Instance.soundController;
			s.AppendLine("music: " + (sound.music.isPlaying ? sound.music.clip.name : "none"));
			foreach (GameObject go in Named(null))
			{
				for (Transform t = go.transform.parent; t != null; t = t.parent)
					s.Append("  ");
				s.Append(go.name);
				UILabel label = go.GetComponent<UILabel>();
				if (label != null)
					s.Append(" label \"" + label.text.Replace("\n", "\\n") + "\"" + (label.font == null ? string.Empty : " font " + label.font.name));
				if (go.guiText != null)
					s.Append(" text \"" + go.guiText.text + "\"");
				UIInput input = go.GetComponent<UIInput>();
				if (input != null)
					s.Append(" input \"" + input.text + "\"" + (input.selected ? " selected" : string.Empty));
				UITexture texture = go.GetComponent<UITexture>();
				if (texture != null && texture.material.mainTexture != null)
					s.Append(" texture " + (string.IsNullOrEmpty(texture.material.mainTexture.name) ? string.Empty : texture.material.mainTexture.name + " ") + texture.width + "x" + texture.height);
				UISprite sprite = go.GetComponent<UISprite>();
				if (sprite != null)
					s.Append(" fill " + sprite.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
				if (go.GetComponent<UIButton>() != null || go.GetComponent<UIImageButton>() != null)
					s.Append(IsOff(go) ? " button off" : " button on");
				s.AppendLine();
			}
			return s.ToString();
		}
	}
}
