// Stands in for Unity's engine API (UnityEngine.MonoBehaviour: Invoke; WaitForSeconds); not the real engine.
// The frame loop that calls the scripts' messages is UnityEngine.Host (Host.cs).
namespace UnityEngine
{
	/// <summary>A coroutine's wait; the stand-in runs no coroutines (no script starts one).</summary>
	public sealed class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method (no arguments, any visibility) after time seconds.</summary>
		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }
	}
}
