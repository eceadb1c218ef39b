/*
 * Sizes a secondary orthographic camera to the height of a BoxCollider. When resetOnUpdate is set,
 * it refits that camera's viewport rect to the collider's bounds, as seen by the main camera,
 * whenever those bounds change, and moves the camera up while the area's bottom lies below the
 * screen.
 */
using UnityEngine;

public class aCameraScroll : aScroll
{
	public BoxCollider scrollArea;
	public Camera scrollCamera;
	protected Bounds scrollBounds = new Bounds();
	protected Vector3 cameraPosition;
	public bool resetOnUpdate;

	private void Awake()
	{
		base.Awake();
		scrollCamera.orthographicSize = scrollArea.size.y/2;
		cameraPosition = scrollCamera.transform.position;
		if(resetOnUpdate)
		{
			scrollBounds = scrollArea.bounds;
			ResetCamera();
		}
	}

	private void LateUpdate()
	{
		// Refits only when resetOnUpdate is on and the bounds have moved or resized since the last
		// check.
		if(!resetOnUpdate || scrollBounds == scrollArea.bounds) {return;}

		scrollBounds = scrollArea.bounds;
		ResetCamera();
	}

	public void ResetCamera()
	{
		Vector3 viewmin = Camera.main.WorldToViewportPoint(scrollBounds.min);
		Vector3 viewsize = Camera.main.WorldToViewportPoint(scrollBounds.size) - Vector3.one*0.5f;

		if(viewmin.y < 0) // Bottom of thingy intrudes bottom of screen
		{
			scrollCamera.transform.position = cameraPosition + Vector3.up * (scrollBounds.size.y * -viewmin.y / viewsize.y);
			viewmin.y = 0;
		}
		else
		{
			scrollCamera.transform.position = cameraPosition;
		}
		scrollCamera.rect = new Rect(viewmin.x, viewmin.y, viewsize.x, viewsize.y);
	}
}
