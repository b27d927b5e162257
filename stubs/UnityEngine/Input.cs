// Stand-in for the Unity engine: input state that the host sets, and immediate-mode GUI buttons pressed by caption.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Space, Escape, Return, LeftArrow, RightArrow, UpArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
		public Vector3 rotationRate;
	}

	/// <summary>The host sets the state; "down" and "up" flags and the axes last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly Gyroscope gyro = new Gyroscope();
		static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// An axis that was not set this frame gives 0 in this stub, unlike Unity, which throws for
		/// an axis name that is not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		public static void SetMouseButton(int button, bool down)
		{
			if (buttons[button] == down) return;
			buttons[button] = down;
			if (down) buttonsDown[button] = true;
		}
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && keys.Add(key)) keysDown.Add(key);
			if (!down) keys.Remove(key);
		}
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) buttonsDown[i] = false;
			keysDown.Clear();
			axes.Clear();
		}

		internal static void Release()
		{
			for (int i = 0; i < 3; i++) buttons[i] = false;
			keys.Clear();
			touches.Clear();
			mousePosition = Vector3.zero;
			gyro.enabled = false;
			gyro.attitude = Quaternion.identity;
			gyro.rotationRate = Vector3.zero;
		}
	}

	public static class GUI
	{
		/// <summary>The caption (or its start) of the button the host presses in the next OnGUI pass.</summary>
		public static string pressed;
		/// <summary>The caption of the last button that answered a press.</summary>
		public static string lastPressed;

		internal static bool Press(string text)
		{
			if (pressed == null || !text.StartsWith(pressed)) return false;
			lastPressed = text;
			pressed = null;
			return true;
		}

		/// <summary>
		/// The position is ignored, so the result depends only on the caption matching GUI.pressed.
		/// Unity instead reports a click inside the rectangle.
		/// </summary>
		public static bool Button(Rect position, string text) { return Press(text); }
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which lays out and shows the text.
		/// </summary>
		public static void Label(string text) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press(text); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
}
