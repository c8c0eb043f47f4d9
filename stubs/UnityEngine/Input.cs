// Stand-in for the Unity 3.x engine's input. The host sets the touches, mouse, axes, keys and tilt
// that each frame reads. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;

		public Touch(Vector2 position, TouchPhase phase)
		{
			this.position = position;
			this.phase = phase;
		}
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		/// <summary>Set by the host: the touches, held mouse button, axes and keys pressed this frame.</summary>
		public static List<Touch> touchList = new List<Touch>();
		public static bool mouseButton;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static List<KeyCode> keysDown = new List<KeyCode>();

		public static int touchCount { get { return touchList.Count; } }

		public static Touch GetTouch(int index)
		{
			return touchList[index];
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseButton;
		}
	}
}
