// Stands in for Unity's engine API (UnityEngine.MonoBehaviour: Invoke, coroutines; yield instructions); not the real engine.
// The frame loop that calls the scripts' messages is UnityEngine.Host (Host.cs).
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	/// <summary>Suspends a coroutine for the given seconds of game time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	/// <summary>A running coroutine (returned by StartCoroutine; yield it to wait for its end).</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator m_routine;
		internal MonoBehaviour m_owner;
		internal string m_methodName;
		internal bool m_done;
		internal object m_wait;
		internal double m_resumeAt;
		internal int m_lastStepFrame = -1;
		internal Coroutine() { }
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public static void print(object message) { Debug.Log(message); }

		// --- Invoke ---

		/// <summary>Calls the method (no arguments, any visibility) after time seconds.</summary>
		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return Host.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return Host.IsInvoking(this, methodName); }

		// --- coroutines ---

		/// <summary>Runs the routine at once up to its first yield; then on later frames (yield null: next frame,
		/// WaitForSeconds, a Coroutine or IEnumerator: when that one has ended).</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = Host.CallMethod(this, methodName, value != null, value);
			IEnumerator routine = result as IEnumerator;
			if (routine == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Host.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName, null, null); }
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(this, null, routine, null); }
		public void StopCoroutine(Coroutine routine) { Host.StopCoroutines(this, null, null, routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(this, null, null, null); }
	}
}
