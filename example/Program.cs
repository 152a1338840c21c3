// The start: does Unity's part for the game's scripts. It builds scenes 0 to 2, runs the frame loop and
// turns the commands read from standard input into a frame's touch and key input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int level;

	public static void Main ()
	{
		Console.WriteLine(Begin());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			if (Do(line) is string status)
				Console.WriteLine(status);
	}

	// Loads scene 0 and runs a frame.
	public static string Begin ()
	{
		Load(0);
		Step();
		return StatusLine();
	}

	// Builds level 0 (the menu), 1 (rural map) or 2 (urban map), as Unity's scenes would, in place of the last.
	public static void Load (int index)
	{
		Engine.Clear();
		level = index;
		if (index == 0)
		{
			GameObject menu = new GameObject("MainMenu");
			menu.AddComponent<AudioSource>().volume = 0.8f;
			MainMenu script = menu.AddComponent<MainMenu>();
			foreach (var field in typeof(MainMenu).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
				field.SetValue(script, new Texture2D(1, 1) { name = field.Name });
			script.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
			script.playClickSound = new AudioClip { name = "playClickSound" };
			return;
		}
		GameObject camera = new GameObject("Main Camera");
		if (index == 1)
			camera.AddComponent<MouseLockMap1>();
		else
			camera.AddComponent<MouseLockMap2>();
		camera.AddComponent<Popup>();
		new GameObject("M24_Gun").AddComponent<Gun>();
		new GameObject("M24_Semi").AddComponent<Gun>();
	}

	// One frame, then the level that it asked for.
	static void Step ()
	{
		Engine.Frame();
		if (Application.levelToLoad is int index)
		{
			Application.levelToLoad = null;
			Load(index);
		}
	}

	// Runs a command's frames and one more with no input; gives that frame's status line, or null on quit.
	public static string Do (string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try
		{
			switch (words[0])
			{
				case "click":
					Touch(float.Parse(words[1]), Screen.height - float.Parse(words[2]), 0, 0);
					break;
				case "key":
					Input.heldKey = Enum.Parse<KeyCode>(words[1]);
					break;
				case "drag":
					Touch(words.Length > 4 ? float.Parse(words[3]) : Screen.width / 2, words.Length > 4 ? float.Parse(words[4]) : Screen.height / 2, float.Parse(words[1]), float.Parse(words[2]));
					break;
				case "wait":
					frames = int.Parse(words[1]);
					break;
				case "zoom":
					Camera().gunZooming.Zooming ^= true;
					break;
				case "pause":
					GameGUI.isPause ^= true;
					break;
				case "missions":
					GameGUI.showMissions ^= true;
					break;
				case "axes":
					Camera().axes = Enum.Parse<RotationAxes>(words[1]);
					break;
				case "popup":
					Status.scorePopUpClone = new GameObject("ScorePopUp");
					Status.scorePopUpClone.AddComponent<Renderer>();
					break;
				default:
					return "unknown command: " + line;
			}
		}
		catch (Exception e) when (e is FormatException or ArgumentException or IndexOutOfRangeException or NullReferenceException or Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
		{
			return "can't do here: " + line;
		}
		for (int i = 0; i < frames + 1 && !Application.quit; i++)
			Step();
		return Application.quit ? null : StatusLine();
	}

	static void Touch (float x, float y, float dx, float dy)
	{
		Input.mousePosition = new Vector3(x, y);
		Input.touches = new[] { new UnityEngine.Touch { deltaPosition = new Vector2(dx, dy) } };
	}

	// The map's camera script, MouseLockMap1 or MouseLockMap2; null in the menu.
	public static dynamic Camera () => GameObject.Find("Main Camera")?.components.Find(c => c is MouseLockMap1 or MouseLockMap2);

	public static string StatusLine ()
	{
		if (level == 0)
			return "level 0: " + string.Join(" | ", Engine.drawn) + " | volume " + GameObject.Find("MainMenu").GetComponent<AudioSource>().volume;
		dynamic camera = Camera();
		Quaternion rotation = camera.transform.localRotation;
		GameObject popup = Status.scorePopUpClone;
		return $"level {level}: rotationX {camera.rotationX:0.###} rotationY {camera.rotationY:0.###} localRotation ({rotation.x:0.####}, {rotation.y:0.####}, {rotation.z:0.####}, {rotation.w:0.####}) | popup "
			+ (popup is null ? "none" : popup ? $"y {popup.transform.position.y:0.###} alpha {popup.renderer.material.color.a:0.###}" : "gone");
	}
}
