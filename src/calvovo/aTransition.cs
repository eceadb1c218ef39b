/*
 * Serializable settings for one move or fade transition: type, delay, duration and start and end
 * positions or values. Mirror returns a copy with the start and end swapped for playing it in
 * reverse. IsValid rejects the None and Mirror types.
 */
using UnityEngine;

namespace calvovo {
	[System.Serializable]
	public class aTransition {
		public TransitionType type;

		public float delay;
		public float duration = 1;

		public Vector3 fromPos = Vector3.zero;
		public Vector3 toPos = Vector3.zero;

		public float fromValue = 0;
		public float toValue = 0;

		public aTransition() {
			type = TransitionType.None;
		}

		public bool IsValid {
			get {
				return type != TransitionType.None && type != TransitionType.Mirror;
			}
		}

		public aTransition Mirror() {
			return new aTransition() {
				type = this.type,

				duration = this.duration,
				delay = this.delay,

				fromPos = this.toPos,
				toPos = this.fromPos,

				fromValue = this.toValue,
				toValue = this.fromValue,
			};
		}
	}
}
