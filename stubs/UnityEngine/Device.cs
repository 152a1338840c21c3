// A stand-in for the Unity engine: input, the immediate-mode GUI, saved settings and the device's effects,
// which print a line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum AndroidActivityIndicatorStyle { Large }

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	// The host sets a frame's input; a touch holds mouse button 0 at mousePosition (screen space, y up).
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static KeyCode? heldKey;

		public static bool GetMouseButton (int button) => button == 0 && touches.Length > 0;
		public static bool GetKey (KeyCode key) => heldKey == key;
		public static Touch GetTouch (int index) => touches[index];
	}

	// Each call adds what it draws to Engine.drawn; the first button under the frame's touch takes it.
	public static class GUI
	{
		public static GUISkin skin;
		internal static bool taken;

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			Draw("button " + image.name, position);
			Vector3 tap = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (taken || !Input.GetMouseButton(0) || !position.Contains(tap))
				return false;
			return taken = true;
		}

		public static void DrawTexture (Rect position, Texture image) => Draw(image.name, position);
		public static void Label (Rect position, string text, GUIStyle style) => Draw("\"" + text + "\"", position);

		static void Draw (string what, Rect r) => Engine.drawn.Add($"{what} {r.x:0},{r.y:0} {r.width:0}x{r.height:0}");
	}

	// One key-to-value table, read on first use from path and written back by Save as key=value lines.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> table;

		public static string path { get => file; set { file = value; table = null; } }

		static Dictionary<string, string> Table => table ??= !File.Exists(file) ? new Dictionary<string, string>()
			: File.ReadLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);

		public static int GetInt (string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static void SetInt (string key, int value) => Table[key] = value.ToString();
		public static string GetString (string key) => Table.TryGetValue(key, out string value) ? value : "";
		public static void SetString (string key, string value) => Table[key] = value;
		public static void Save () => File.WriteAllLines(file, Table.Select(p => p.Key + "=" + p.Value));
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Console.WriteLine("AudioSource.PlayClipAtPoint " + clip.name);
	}

	public static class Application
	{
		// Kept for the host, which loads the level at the end of the frame, and ends on quit.
		public static int? levelToLoad;
		public static bool quit;

		public static void OpenURL (string url) => Console.WriteLine("Application.OpenURL " + url);

		public static void LoadLevel (int index)
		{
			Console.WriteLine("Application.LoadLevel " + index);
			levelToLoad = index;
		}

		public static void Quit ()
		{
			Console.WriteLine("Application.Quit");
			quit = true;
		}
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) => Console.WriteLine("Handheld.SetActivityIndicatorStyle " + style);
		public static void StartActivityIndicator () => Console.WriteLine("Handheld.StartActivityIndicator");
		public static void StopActivityIndicator () => Console.WriteLine("Handheld.StopActivityIndicator");
	}
}
