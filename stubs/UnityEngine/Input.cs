// Stands in for Unity's engine API (UnityEngine.Input, Touch, TouchPhase); not the real engine.
// The touches come from UnityEngine.Host.Touch (queued by the host, one per frame).
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>One finger; the mouse follows it: button 0 comes up on Ended/Canceled; mousePosition is the last
	/// touch position.</summary>
	public static class Input
	{
		static Touch[] s_touches = new Touch[0];
		static bool s_fingerDown, s_buttonUp;
		static Vector2 s_last;

		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
		public static int touchCount { get { return s_touches.Length; } }
		public static Vector3 mousePosition { get { return new Vector3(s_last.x, s_last.y, 0f); } }

		public static bool GetMouseButtonUp(int button) { return button == 0 && s_buttonUp; }

		internal static void SetTouch(TouchPhase phase, Vector2 pos)
		{
			Touch t = new Touch { position = pos, phase = phase };
			s_touches = new Touch[] { t };
			s_buttonUp = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
			s_fingerDown = phase == TouchPhase.Began || phase == TouchPhase.Moved || phase == TouchPhase.Stationary;
			s_last = pos;
		}

		internal static void HoldOrRelease()
		{
			s_buttonUp = false;
			if (s_fingerDown)
				s_touches = new Touch[] { new Touch { position = s_last, phase = TouchPhase.Stationary } };
			else
				s_touches = new Touch[0];
		}

		internal static void Reset()
		{
			s_touches = new Touch[0];
			s_fingerDown = s_buttonUp = false;
			s_last = Vector2.zero;
		}
	}
}
