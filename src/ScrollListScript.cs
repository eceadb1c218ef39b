/*
 * Vertical list of instantiated entries seen through a separate orthographic camera. AddEntry
 * stacks entries distance apart below top. Enable sizes the camera viewport from a per-style world
 * rectangle. Update drags the list with the first touch, and ResetScroll clamps the offset and
 * moves every entry. Dragging works only when the list is on and has more entries than
 * scrollDisplayLimit.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollListScript : MonoBehaviour {
	
	public float distance = 1.0f;
    public GameObject playerEntry;
	public int scrollDisplayLimit = 10;
	public Camera scrollCamera;
	public float top;
    public Rect[] scrollArea;

	List<GameObject> entriesList = new List<GameObject>();

	bool isOn;
	float scrollOffset;
	float scrollTap;
	bool isScrolling;
    private int style;
	
	public GameObject AddEntry() {
		GameObject entry = Instantiate(playerEntry) as GameObject;
		// Entry i sits at y = top - scrollOffset - i*distance, the same formula ResetScroll uses,
		// so a new entry lines up with a list that has already scrolled.
		entry.transform.position = new Vector3(0.0f, top - scrollOffset - (entriesList.Count * distance), 0.0f);
		entriesList.Add(entry);
		return entry;
	}
	
	public void Clear() {
		for (int i = 0; i < entriesList.Count; i++) {
			Destroy(entriesList[i]);
			entriesList[i] = null;
		}
		entriesList.Clear();
		// Returns the view to the top for the next list.
		scrollOffset = 0;
	}

    /// <summary>
    /// Maps the world-space rectangle scrollArea[style] into viewport coordinates of the main
    /// orthographic camera. halfWidth is the half-width of that camera in world units.
    /// </summary>
    public void Enable(bool on, int style)
    {
        float orthoSize = Camera.main.orthographicSize;
        float halfWidth = Screen.width / (float)Screen.height * orthoSize;
        Rect scrollViewRect = new Rect();
		// Divides the world position by the main camera's full width and height and shifts it from
		// the centre at 0.5. Example: orthoSize 8 on a 2:3 screen gives halfWidth 5.33, and x =
		// -3.2 maps to 0.5 - 3.2/10.67 = 0.2.
		scrollViewRect.x = 0.5f + scrollArea[style].x / (2 * halfWidth);
		scrollViewRect.y = 0.5f + scrollArea[style].y / (2 * orthoSize);
		scrollViewRect.width = scrollArea[style].width / (2 * halfWidth);
		scrollViewRect.height = scrollArea[style].height / (2 * orthoSize);
        // Half the rectangle's height makes the scroll camera show the same world scale as the
        // main camera.
        scrollCamera.orthographicSize = scrollArea[style].height * 0.5f;
		scrollCamera.rect = scrollViewRect;
        isOn = on;
        scrollCamera.gameObject.SetActive(isOn);
    }
	
	/// <summary>
	/// Clamps the offset to at most 0, so the first entry stays at top. The lowest value is (limit
	/// - count)*distance: with 15 entries, a limit of 10 and distance 1, the offset stays within -5
	/// to 0.
	/// </summary>
	void ResetScroll() {
		if (scrollOffset > 0) {
			scrollOffset = 0;
		} else if (scrollOffset < (scrollDisplayLimit - entriesList.Count) * distance) {
			scrollOffset = (scrollDisplayLimit - entriesList.Count) * distance;
		}
		
		for (int i = 0; i < entriesList.Count; i++) {
			entriesList[i].transform.position = new Vector3(0.0f, top - scrollOffset - (i * distance), 0.0f);
		}
	}
	
	void Update () {
		if (!isOn || entriesList.Count <= scrollDisplayLimit) {
			return;
		}
		Vector3 p = Vector3.zero;
		bool began = false;
		bool ended = false;
		if (Input.touchCount > 0) {
			began = Input.touches[0].phase == TouchPhase.Began;
			ended = Input.touches[0].phase == TouchPhase.Ended;
			Vector3 screenPoint = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, -scrollCamera.transform.position.z);
			p = scrollCamera.ScreenToWorldPoint(screenPoint);
		}
		
		if (isScrolling) {
			if (ended) {
				isScrolling = false;
				return;
			}
			// A finger moving up by d lowers the offset by d, which lifts every entry by d.
			scrollOffset += (scrollTap - p.y);
			scrollTap = p.y;
			ResetScroll();
		} else {
			// A drag starts only when a touch begins inside this fixed box in scroll-camera world
			// coordinates.
			if (began && p.x >= -3.2f && p.x <= 3.2f && p.y >= -15.1f && p.y <= -10.2f) {
				isScrolling = true;
				scrollTap = p.y;
			}
		}
	}

}
