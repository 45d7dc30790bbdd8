// Stand-in for Unity's input (not the real engine): the host holds keys, mouse buttons, the
// pointer and touches; downs and ups come from comparing one frame with the last. Buttons and
// axes are Unity's default input settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Return, Escape, Space, UpArrow, DownArrow, LeftShift, LeftControl, KeypadEnter, Menu
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public int tapCount;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// What the host holds in this frame.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly bool[] buttons = new bool[3];
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		/// <summary>The name of the object the pointer is on, or null.</summary>
		public static string pointer;

		static HashSet<KeyCode> _lastKeys = new HashSet<KeyCode>();
		static readonly bool[] _lastButtons = new bool[3];

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !_lastKeys.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return buttons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttons[button] && !_lastButtons[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !buttons[button] && _lastButtons[button];
		}

		public static bool GetButtonDown(string buttonName)
		{
			switch (buttonName)
			{
				case "Jump": return GetKeyDown(KeyCode.Space);
				case "Fire1": return GetKeyDown(KeyCode.LeftControl) || GetMouseButtonDown(0);
				case "Fire3": return GetKeyDown(KeyCode.LeftShift) || GetMouseButtonDown(2);
			}
			throw new ArgumentException("Input Button " + buttonName + " is not setup.");
		}

		public static float GetAxis(string axisName)
		{
			if (axisName != "Vertical")
			{
				throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
			return (keys.Contains(KeyCode.UpArrow) ? 1f : 0f) - (keys.Contains(KeyCode.DownArrow) ? 1f : 0f);
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		internal static void EndFrame()
		{
			_lastKeys = new HashSet<KeyCode>(keys);
			Array.Copy(buttons, _lastButtons, buttons.Length);
		}
	}
}
