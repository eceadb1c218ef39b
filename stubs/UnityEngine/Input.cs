// Stands in for Unity's engine API (UnityEngine.Input, Touch, TouchPhase); not the real engine.
// The touches come from UnityEngine.Host.Touch (queued by the host, one per frame).
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>One finger (id 0); the mouse follows it: button 0 goes down on Began, stays held, comes up on
	/// Ended/Canceled; mousePosition is the last touch position.</summary>
	public static class Input
	{
		static Touch[] s_touches = new Touch[0];
		static bool s_fingerDown, s_buttonDown, s_buttonUp;
		static Vector2 s_last;

		public static bool multiTouchEnabled { get; set; }
		public static bool touchSupported { get { return true; } }
		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
		public static int touchCount { get { return s_touches.Length; } }
		public static Touch GetTouch(int index) { return s_touches[index]; }
		public static Vector3 mousePosition { get { return new Vector3(s_last.x, s_last.y, 0f); } }
		public static bool mousePresent { get { return false; } }
		public static bool anyKey { get { return s_fingerDown; } }
		public static bool anyKeyDown { get { return s_buttonDown; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && s_buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_buttonUp; }
		public static bool GetMouseButton(int button) { return button == 0 && s_fingerDown; }

		internal static void SetTouch(TouchPhase phase, Vector2 pos)
		{
			Vector2 delta = s_fingerDown ? pos - s_last : Vector2.zero;
			Touch t = new Touch { fingerId = 0, position = pos, deltaPosition = delta, deltaTime = Host.FrameTime, tapCount = 1, phase = phase };
			s_touches = new Touch[] { t };
			s_buttonDown = phase == TouchPhase.Began;
			s_buttonUp = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
			s_fingerDown = phase == TouchPhase.Began || phase == TouchPhase.Moved || phase == TouchPhase.Stationary;
			s_last = pos;
		}

		internal static void HoldOrRelease()
		{
			s_buttonDown = s_buttonUp = false;
			if (s_fingerDown)
				s_touches = new Touch[] { new Touch { fingerId = 0, position = s_last, deltaPosition = Vector2.zero, deltaTime = Host.FrameTime, tapCount = 1, phase = TouchPhase.Stationary } };
			else
				s_touches = new Touch[0];
		}

		internal static void Reset()
		{
			s_touches = new Touch[0];
			s_fingerDown = s_buttonDown = s_buttonUp = false;
			s_last = Vector2.zero;
		}
	}
}
