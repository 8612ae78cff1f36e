// Stand-in for the Unity engine: input that the host sets, simulated time, the application, the
// log and the resources that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { A, D, E, G, Q, R, S, W, LeftShift, LeftControl, Mouse0, Mouse1 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		// How far the wheel turns in the next frame.
		public static float scroll { get; set; }

		// Holds or releases a key; a key that goes down counts as down for the next frame, even
		// when it is released before that frame runs.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && held.Add(key)) pressed.Add(key);
			if (!down) held.Remove(key);
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKeyDown(string name)
		{
			KeyCode key;
			return Enum.TryParse(name, true, out key) && GetKeyDown(key);
		}
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
				case "Vertical": return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
				case "Mouse ScrollWheel": return scroll;
				default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			scroll = 0;
		}
	}

	public static class Time
	{
		public const float step = 0.02f;
		public static float deltaTime { get { return step; } }
		// Simulated: it advances one step a frame, so that a run repeats.
		public static float realtimeSinceStartup { get { return Engine.frameCount * step; } }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// What the host registered under the path, if it is of the type asked; null otherwise.
		public static Object Load(string path, Type type)
		{
			Object found;
			return loaded.TryGetValue(path, out found) && type.IsInstanceOfType(found) ? found : null;
		}
	}
}
