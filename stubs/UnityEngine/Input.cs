// Stand-in for the Unity engine (4.x API): buttons, keys and touches, set by the host for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>The touches of the coming frame.</summary>
		public static readonly List<Touch> touches = new List<Touch>();
		/// <summary>Fire1, Fire2 or Jump, down in the coming frame.</summary>
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		/// <summary>escape, up, down, left or right, pressed and released in the coming frame.</summary>
		public static readonly HashSet<string> keys = new HashSet<string>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int i) { return touches[i]; }

		/// <summary>As on a phone, a touch that begins is also Fire1.</summary>
		public static bool GetButtonDown(string name)
		{
			return buttonsDown.Contains(name) || (name == "Fire1" && touches.Exists(t => t.phase == TouchPhase.Began));
		}

		public static bool GetKey(string name) { return keys.Contains(name); }

		public static bool GetKeyUp(KeyCode key)
		{
			return keys.Contains(key == KeyCode.Escape ? "escape" : key.ToString().Replace("Arrow", "").ToLowerInvariant());
		}

		public static float GetAxisRaw(string axis)
		{
			string plus = axis == "Horizontal" ? "right" : "up";
			string minus = axis == "Horizontal" ? "left" : "down";
			return (keys.Contains(plus) ? 1f : 0f) - (keys.Contains(minus) ? 1f : 0f);
		}

		internal static void Clear()
		{
			touches.Clear();
			buttonsDown.Clear();
			keys.Clear();
		}
	}
}
