/*
 * Abstract MonoBehaviour base that requires subclasses to implement DoSomething.
 */
using UnityEngine;

namespace calvovo {
	public abstract class anObject : MonoBehaviour {
		public abstract void DoSomething();
	}
}
