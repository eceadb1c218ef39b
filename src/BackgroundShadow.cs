using UnityEngine;

/// <summary>
/// The shadow a background bubble casts on the background part. While the part shows, Refresh keeps
/// it on the part's top edge below its bubble; Disable hides it.
/// </summary>
public class BackgroundShadow : MonoBehaviour {

	private SpriteRenderer painter;

	void Awake() {
		painter = GetComponent<SpriteRenderer>();
	}

	public void Refresh() {
		painter.enabled = true;
		Vector3 pos = transform.position;
		pos.y = BackgroundScript.partBorder;
		transform.position = pos;
	}

	public void Disable() {
		painter.enabled = false;
	}
}
