// Drives the stand-in for the tests: builds a scene from the example's builders and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static Game() { Scenes.Register(); }

	// Loads a scene that holds what build makes; keys are up and the pointer sits mid-screen.
	public static void Load(Action build)
	{
		Engine.RegisterScene("test", build);
		Load("test");
	}

	public static void Load(string level)
	{
		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode))) Input.SetKey(key, false);
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		PlayerMovement.locked = PlayerMovement.softLocked = false;
		AlertText.clear();
		Engine.errors.Clear();
		Engine.LoadLevel(level);
	}

	// The player rig with the camera over it and the HUD, as the level has them.
	public static GameObject Player()
	{
		GameObject player = Builders.Player(Vector3.zero);
		Builders.GameCamera(Vector3.zero);
		Builders.Hud();
		return player;
	}

	// A zombie whose own mind is off, to stand still as a target.
	public static GameObject Dummy(Vector3 position)
	{
		GameObject zombie = Builders.Zombie(position, Zombie.ACTION.idle);
		zombie.GetComponent<Zombie>().enabled = false;
		zombie.GetComponent<ZombieAttack>().enabled = false;
		return zombie;
	}

	// Runs frames and returns what the engine printed meanwhile; no script may throw.
	public static string Frames(int n)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { for (int i = 0; i < n; i++) Engine.Frame(); }
		finally { Console.SetOut(console); }
		Assert.Empty(Engine.errors);
		return output.ToString();
	}

	public static string Seconds(float s) { return Frames((int)Math.Round(s / Time.deltaTime)); }

	public static string Press(KeyCode key, int frames = 1)
	{
		Input.SetKey(key, true);
		string printed = Frames(frames);
		Input.SetKey(key, false);
		return printed;
	}

	public static List<string> Texts() { return Engine.drawn.Where(d => d.text != null).Select(d => d.text).ToList(); }

	// The colour of the top pass of a text, the one drawn last.
	public static Color TextColour(string text) { return Engine.drawn.Last(d => d.text == text).color; }

	public static Color Root(GameObject zombie) { return zombie.transform.FindChild("root").renderer.materials[1].color; }

	public static void Face(GameObject g, Vector3 point) { g.transform.forward = point - g.transform.position; }

	// Points the pointer at a spot on the ground (y = 0) through the main camera.
	public static void Point(Vector3 ground)
	{
		Transform cam = Camera.main.transform;
		Vector3 local = Quaternion.Euler(-90, 0, 0) * (ground - cam.position);
		float tanHalf = MathF.Tan(30f * Mathf.Deg2Rad);
		float x = local.x / local.z / tanHalf / ((float)Screen.width / Screen.height);
		float y = local.y / local.z / tanHalf;
		Input.mousePosition = new Vector3((x + 1) * Screen.width / 2f, (y + 1) * Screen.height / 2f, 0);
	}
}
