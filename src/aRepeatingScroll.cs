/*
 * Scrolls a long virtual list of partsCount rows with a small pool of row objects. The list is
 * dragged by the first touch and coasts after release. Update turns finger movement into
 * scrollOffset changes. UpdateScroll clamps the offset, finds the first visible row and places
 * each pooled part, calling IsBeingShown so the part redraws for that row. Rows are 8.9 units
 * apart, with row 0 at the top.
 */
using UnityEngine;
using calvovo;

public class aRepeatingScroll : MonoBehaviour {

		public aRepeatingScrollPart[] parts;
		public int partsCount;

		private float scrollOffset;
		private float scrollAcceleration;
		public float scrollDeceleration = 0.95f;
		public float decelerationBumper = 0.01f;

		private float scrollTap;
		
		protected bool isScrolling;
		protected bool isOn;

		protected void Update() {
			if (!isOn) {
				return;
			}

			Vector3 touchPoint = Vector3.zero;

			bool started = false;
			bool ended = false;

			// if touch
			if (Input.touchCount > 0) {
				started = Input.touches[0].phase == TouchPhase.Began;
				ended = Input.touches[0].phase == TouchPhase.Ended;

				Vector3 camPos = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, -Camera.main.transform.position.z);

				touchPoint = Camera.main.ScreenToWorldPoint(camPos);
			}

			if (isScrolling) {
					if (ended) {
						isScrolling = false;
						return;
					}

					// While dragging, this frame's finger movement becomes the velocity that keeps
					// the list coasting once the touch ends.
					scrollAcceleration = scrollTap - touchPoint.y;
					
					scrollTap = touchPoint.y;
					
					ScrollBy(scrollAcceleration);
				return;
			}

			if (scrollAcceleration != 0f) {
				// Velocity keeps 95% per frame by default, e.g. 0.2 falls below the 0.01 bumper
				// after about 59 frames and stops.
				scrollAcceleration *= scrollDeceleration;
				if (Mathf.Abs(scrollAcceleration) < decelerationBumper) {
					scrollAcceleration = 0f;
				} else {
					ScrollBy(scrollAcceleration);
				}
			}

			if (started) {
					isScrolling = true;
					scrollTap = touchPoint.y;
			}
		}

		void UpdateScroll(bool refresh = false)
		{
			// The offset stays between 1 and -8.9 * (partsCount - 1) + 4, e.g. 30 rows gives a
			// lower bound of -254.1.
			if (scrollOffset > 1f) {
					scrollOffset = 1f;
			} else if (scrollOffset < -8.9f * (partsCount-1) + 4f) {
					scrollOffset = -8.9f * (partsCount-1) + 4f; 
			}

			int index = (int)(-scrollOffset / 8.9f);
			// Capped so the pool never places a part past the last row.
			if (index > (partsCount-parts.Length)) {
					index = partsCount - parts.Length;
			}

			for (int i = index; i < index + parts.Length; i++) {
				// Parts are reused cyclically, so row i always goes to part i % pool size.
				int j = i % parts.Length;
				parts[j].transform.localPosition = new Vector3(0f, 5.5f - scrollOffset - i * 8.9f, 11f);
				parts[j].IsBeingShown(i, refresh);
			}
		}

		// Normally, you should use this
		// Not 
		// isOn
		public bool IsOn {
			set {
				isOn = value;
				isScrolling = false;
				DidChangeState(isOn);

				if (isOn) {
						Refresh();
				}
			}
			get {
				return isOn;
			}
		}
		public virtual void Refresh() {
				UpdateScroll(true);
		}

		public void ScrollTo(int index) {
			// Puts the given row near the top, e.g. row 3 gives offset -25.7, before UpdateScroll
			// clamps it.
			scrollOffset = index * -8.9f + 1f;
			
			UpdateScroll();
		}
		public void ScrollTo(float position) {
			scrollOffset = -position;
			
			UpdateScroll();
		}
		public void ScrollBy(float distance) {

			scrollOffset += distance;
			
			UpdateScroll();
		}

		protected virtual void DidChangeState(bool state)
		{

		}
}
