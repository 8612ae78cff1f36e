// The host: does what Unity does for this game. It loads a scene, then reads commands from
// standard input, one a line, and runs frames, until input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		// Register has to run first, because it sets the screen size the centre is taken from;
		// with 1024 by 768 the centre is (512, 384).
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		// The first argument names the scene, and Title is the default. An unknown name makes
		// LoadLevel throw.
		Engine.LoadLevel(args.Length > 0 ? args[0] : "Title");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			// A command that cannot be read prints an error, and reading goes on with the next
			// line.
			if (!Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries))) Console.WriteLine("error: cannot read: " + line);
		}
		if (Engine.quit) Console.WriteLine("quit");
	}

	static bool Run(string[] words)
	{
		KeyCode key;
		float x, y;
		int n;
		switch (words[0])
		{
			case "down":
			case "up":
				// The key name has to match a KeyCode name exactly, as in "down W".
				if (words.Length != 2 || !Enum.GetNames(typeof(KeyCode)).Contains(words[1])) return false;
				key = Enum.Parse<KeyCode>(words[1]);
				Input.SetKey(key, words[0] == "down");
				return true;
			case "mouse":
				if (words.Length != 3 || !Number(words[1], out x) || !Number(words[2], out y)) return false;
				Input.mousePosition = new Vector3(x, y, 0);
				return true;
			case "scroll":
				if (words.Length != 2 || !Number(words[1], out x)) return false;
				Input.scroll = x;
				return true;
			case "wait":
				// "wait 0" is allowed and runs no frames. The frames stop early if the game quits.
				if (words.Length != 2 || !int.TryParse(words[1], out n) || n < 0) return false;
				for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
				return true;
			case "look":
				if (words.Length != 1) return false;
				Look();
				return true;
			default:
				return false;
		}
	}

	static bool Number(string word, out float value)
	{
		// The invariant culture makes "1.5" read the same under any locale.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// Each active object with an enabled renderer, then what the GUI drew in the last frame.
	static void Look()
	{
		Console.WriteLine("scene " + Engine.loadedLevel + ", frame " + Engine.frameCount);
		foreach (GameObject g in Engine.ActiveObjects())
		{
			Renderer r = g.GetComponent<Renderer>();
			if (r == null || !r.enabled) continue;
			LineRenderer line = r as LineRenderer;
			// A line shows as its two world endpoints and its start colour. Any other renderer
			// shows as its material colours, or as its type name when it has no materials.
			string shown = line != null ? "line " + Point(line, 0) + " to " + Point(line, 1) + " " + Name(line.startColor)
				: r.materials.Length > 0 ? string.Join(", ", r.materials.Select(m => Name(m.color))) : r.GetType().Name;
			Console.WriteLine("  " + Path(g.transform) + " at " + g.transform.position + ": " + shown);
		}
		HashSet<string> seen = new HashSet<string>();
		foreach (Drawn d in Engine.drawn)
		{
			string shown = d.texture != null
				? "texture " + d.texture.width + "x" + d.texture.height + " at " + d.rect
				: "text \"" + d.text + "\" " + Name(d.color);
			// Entries whose text is the empty string are skipped, and an identical line prints
			// only once.
			if (d.text != "" && seen.Add(shown)) Console.WriteLine("  " + shown);
		}
	}

	static Vector3 Point(LineRenderer line, int index)
	{
		Vector3 p = line.GetPosition(index);
		// Local points are turned by the object's rotation and then moved by its position.
		return line.useWorldSpace ? p : line.transform.position + line.transform.rotation * p;
	}

	/// <summary>
	/// The path is built up recursively, for example "Player/bat/Trail".
	/// </summary>
	static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

	static readonly Dictionary<string, Color> colours = new Dictionary<string, Color>
	{
		{ "black", Color.black }, { "white", Color.white }, { "red", Color.red }, { "yellow", Color.yellow }, { "gray", Color.gray },
		{ "dark yellow", Color.Lerp(Color.black, Color.yellow, 0.8f) }, { "dark red", Color.Lerp(Color.black, Color.red, 0.8f) },
	};

	static string Name(Color c)
	{
		// The rgb match is exact, and the first match in table order wins; alpha is reported
		// separately. Red at alpha 0.5 gives "red (alpha 0.50)".
		foreach (KeyValuePair<string, Color> known in colours)
			if (known.Value.r == c.r && known.Value.g == c.g && known.Value.b == c.b)
				return c.a == 1f ? known.Key : known.Key + " (alpha " + c.a.ToString("F2", CultureInfo.InvariantCulture) + ")";
		return c.ToString();
	}
}
