// The start: sets up the engine stand-in, loads the first scene, then runs frames and feeds input
// from typed commands, one a line, printing what the engine logs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	static int printed;

	public static void Start (string scene, bool editor)
	{
		Engine.Reset ();
		printed = 0;
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = editor ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
		Engine.levels = Scenes.levels;
		Engine.build = Scenes.Build;
		Engine.Load (scene);
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame ();
	}

	public static void Wait (float seconds) { Frames ((int)Math.Round (seconds / Engine.frameTime)); }

	// Positions are from the top-left corner of the screen, as "screen" prints them.
	public static void Mouse (float x, float y) { Engine.mouse = new Vector3 (x, Screen.height - y, 0); }

	public static void Click (float x, float y)
	{
		Mouse (x, y);
		Engine.click = new Vector2 (x, y);
		Frames (1);
	}

	public static void Key (KeyCode key)
	{
		Engine.pressed.Add (key);
		Engine.held.Add (key);
		Frames (1);
		Engine.held.Remove (key);
	}

	public static void Touch (float x, float y, float dx, float dy)
	{
		Engine.touches.Add (new Touch { position = new Vector2 (x, Screen.height - y), deltaPosition = new Vector2 (dx, dy) });
	}

	// Scene objects by name, inactive ones too.
	public static GameObject Find (string name)
	{
		return Engine.roots.SelectMany (Scenes.Everything).FirstOrDefault (g => g.name == name);
	}

	// The log lines since the last call, a repeated line once with its count.
	public static string TakeLog ()
	{
		var output = new System.Text.StringBuilder ();
		for (int i = printed; i < Engine.log.Count;) {
			int n = 1;
			while (i + n < Engine.log.Count && Engine.log [i + n] == Engine.log [i])
				n++;
			output.AppendLine (n > 1 ? Engine.log [i] + " (x" + n + ")" : Engine.log [i]);
			i += n;
		}
		printed = Engine.log.Count;
		return output.ToString ();
	}

	static void Run (string line)
	{
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		Func<int, float> num = i => float.Parse (w [i], CultureInfo.InvariantCulture);
		// Object and axis names may hold spaces: they take the words between the command and
		// its last arguments.
		Func<int, string> name = last => string.Join (" ", w.Skip (1).Take (w.Length - 1 - last));
		switch (w [0]) {
		case "frames": Frames ((int)num (1)); break;
		case "wait": Wait (num (1)); break;
		case "click": Click (num (1), num (2)); break;
		case "mouse": Mouse (num (1), num (2)); break;
		case "key": Key (Keys (w [1])); break;
		case "hold": Engine.held.Add (Keys (w [1])); break;
		case "release": Engine.held.Remove (Keys (w [1])); break;
		case "axis": Engine.axes [name (1)] = num (w.Length - 1); break;
		case "touch": Touch (num (1), num (2), num (3), num (4)); break;
		case "untouch": Engine.touches.Clear (); break;
		case "gyro": Input.gyro.enabled = w [1] == "on"; break;
		case "move": Find (name (3)).transform.position = new Vector3 (num (w.Length - 3), num (w.Length - 2), num (w.Length - 1)); break;
		case "active": Find (name (1)).SetActive (w [w.Length - 1] == "on"); break;
		case "send": Engine.Send (Find (name (1)), w [w.Length - 1], null); break;
		case "objects":
			foreach (GameObject g in Engine.Tree ())
				Console.WriteLine ("{0}{1}{2} {3}", new string (' ', Depth (g.transform) * 2), g.name, g.tag == "Untagged" ? "" : " [" + g.tag + "]", g.transform.position);
			break;
		case "screen": Engine.drawn.ForEach (Console.WriteLine); break;
		case "prefs":
			foreach (var p in PlayerPrefs.All.OrderBy (p => p.Key))
				Console.WriteLine (p.Key + "=" + p.Value);
			break;
		default: Console.WriteLine ("unknown command: " + line); break;
		}
	}

	static KeyCode Keys (string key) { return (KeyCode)Enum.Parse (typeof(KeyCode), key, true); }
	static int Depth (Transform t) { return t.parent == null ? 0 : 1 + Depth (t.parent); }

	// Arguments: the first scene (MEP_Cave_Scene unless given) and --editor to run as the editor.
	public static void Main (string[] args)
	{
		Start (args.FirstOrDefault (a => !a.StartsWith ("--")) ?? "MEP_Cave_Scene", args.Contains ("--editor"));
		Console.Write (TakeLog ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Run (line.Trim ());
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
			Console.Write (TakeLog ());
		}
	}
}
