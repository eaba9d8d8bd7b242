// Stand-in for the Unity engine: input is state that the host sets (touches, mouse, keys); axes stay at 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Comma, Minus, Period, Slash,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl,
		Mouse0, Mouse1, Mouse2
	}

	public struct Touch
	{
		internal int m_FingerId;
		internal Vector2 m_Position;
		internal Vector2 m_DeltaPosition;
		internal TouchPhase m_Phase;

		public int fingerId { get { return m_FingerId; } }
		public Vector2 position { get { return m_Position; } }
		public Vector2 deltaPosition { get { return m_DeltaPosition; } }
		public TouchPhase phase { get { return m_Phase; } }
	}

	public static class Input
	{
		internal static List<Touch> s_Touches = new List<Touch>();
		internal static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		internal static Vector3 s_MousePosition;
		internal static bool[] s_MouseHeld = new bool[3];
		internal static bool[] s_MouseDown = new bool[3];
		internal static bool[] s_MouseUp = new bool[3];
		internal static string s_InputString = "";

		internal static void Reset()
		{
			s_Touches.Clear();
			s_Held.Clear();
			s_Down.Clear();
			s_MousePosition = Vector3.zero;
			s_MouseHeld = new bool[3];
			s_MouseDown = new bool[3];
			s_MouseUp = new bool[3];
			s_InputString = "";
		}

		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static bool GetMouseButton(int button) { return s_MouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }

		/// <summary>
		/// Gives 0 for every axis name in this stub. Unity returns the axis's current value from
		/// the input settings and throws an ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }

		/// The engine's key names: "a".."z", "0".."9", "space", "return", "escape", "left", "right"...
		public static KeyCode KeyFromName(string name)
		{
			string n = name.ToLowerInvariant();
			switch (n)
			{
			case "space": return KeyCode.Space;
			case "return": case "enter": return KeyCode.Return;
			case "escape": case "esc": return KeyCode.Escape;
			case "left": return KeyCode.LeftArrow;
			case "right": return KeyCode.RightArrow;
			case "up": return KeyCode.UpArrow;
			case "down": return KeyCode.DownArrow;
			case "tab": return KeyCode.Tab;
			case "backspace": return KeyCode.Backspace;
			case ",": return KeyCode.Comma;
			case ".": return KeyCode.Period;
			}
			if (n.Length == 1 && n[0] >= '0' && n[0] <= '9')
				return KeyCode.Alpha0 + (n[0] - '0');
			KeyCode k;
			if (Enum.TryParse(name, true, out k))
				return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		/// The host's end of a frame: one-frame flags clear, touches move on to their next phase.
		internal static void EndFrame()
		{
			s_Down.Clear();
			for (int i = 0; i < 3; i++)
			{
				s_MouseDown[i] = false;
				s_MouseUp[i] = false;
			}
			s_InputString = "";
			for (int i = s_Touches.Count - 1; i >= 0; i--)
			{
				Touch t = s_Touches[i];
				if (t.m_Phase == TouchPhase.Ended || t.m_Phase == TouchPhase.Canceled)
				{
					s_Touches.RemoveAt(i);
					continue;
				}
				t.m_Phase = TouchPhase.Stationary;
				t.m_DeltaPosition = Vector2.zero;
				s_Touches[i] = t;
			}
		}
	}
}
