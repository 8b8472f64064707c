// Stand-in for the Unity engine (not Unity's code): input, time, screen, levels, quality, the log
// and the immediate-mode GUI button, with the setters the host uses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Space = 32
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static HashSet<string> buttons = new HashSet<string>();
		static HashSet<string> heldBefore = new HashSet<string>();

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static void SetButton(string buttonName, bool held)
		{
			if (held)
				buttons.Add(buttonName);
			else
				buttons.Remove(buttonName);
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttons.Contains(buttonName) && !heldBefore.Contains(buttonName);
		}

		internal static void EndFrame()
		{
			heldBefore = new HashSet<string>(buttons);
		}

		internal static void Reset()
		{
			touches = new Touch[0];
			keys.Clear();
			buttons.Clear();
			heldBefore.Clear();
		}
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Application
	{
		public static string[] levels = new string[0];
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(int index)
		{
			LoadLevel(levels[index]);
		}

		public static void LoadLevel(string name)
		{
			// The whole scene is destroyed at once and nothing is built in its place, whereas
			// Unity loads the named level's objects, completing in the next frame.
			Engine.Unload();
			loadedLevel = Array.IndexOf(levels, name);
			loadedLevelName = name;
		}
	}

	public static class QualitySettings
	{
		static int level = 5;

		public static void SetQualityLevel(int index)
		{
			level = Math.Clamp(index, 0, 5);
		}

		public static int GetQualityLevel()
		{
			return level;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			// The rectangle is ignored: a click counts only if the host called Engine.Press with
			// this exact text before the current frame's OnGUI pass.
			return Engine.guiPresses.Remove(text);
		}
	}
}
