/*
 * Extension methods that cut a rectangular region of a sprite's texture into a new Sprite; the
 * pivot defaults to the centre and pixels per unit to 128.
 */
using UnityEngine;

public static class aSpriteEx
{
	public static Sprite GetArea(this Sprite sprite, Rect area)
	{
		return Sprite.Create(sprite.texture, area, new Vector2(0.5f, 0.5f), 128);
	}

	public static Sprite GetArea(this Sprite sprite, Rect area, Vector2 pivot) 
	{
		return Sprite.Create(sprite.texture, area, pivot, 128);
	}

	public static Sprite GetArea(this Sprite sprite, Rect area, Vector2 pivot, float pixelsToUnits) 
	{
		return Sprite.Create(sprite.texture, area, pivot, pixelsToUnits);
	}
}
