/*
 * Holds a list of sprites and shows one of them on a SpriteRenderer by index, where index -1 means
 * no sprite is shown. SetSprite returns a status code: -1 when unchanged, 0 when set, 1 when
 * removed, and 2 when there are no sprites or the index was wrapped.
 */
using UnityEngine;

public class aSpritePack : MonoBehaviour
{
	public Sprite[] sprites;
	public SpriteRenderer painter;

	public int spriteIndex;
	
	public void Awake()
	{
		if(painter == null)
		{
			painter = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	public int RemoveSprite()
	{
		spriteIndex = -1;
		painter.sprite = null;
		return 0;
	}

	public int SetSprite(int index)
	{
		if(index == spriteIndex) {return -1;} // No change
		if(index < 0)
		{
			RemoveSprite();
			return 1;  // Removed sprite
		}
		if(sprites == null || sprites.Length == 0) {return 2;} // Can't set a sprite if there isn't one
		// An index past the end wraps around, so 5 with 3 sprites shows sprite 2.
		if(index >= sprites.Length) {spriteIndex = index%sprites.Length;  painter.sprite = sprites[spriteIndex];return 2;} // Sprite index must be clipped
		spriteIndex = index;
		painter.sprite = sprites[spriteIndex];
		return 0; // all ok
	}


	public int Index
	{ 
		get {return spriteIndex;} 
		set {SetSprite(value);}
	}

	public int spriteCount
	{
		get {return sprites.Length;}
	}

	public Vector3 size
	{
		get 
		{
			if(spriteIndex == -1) { return Vector3.zero; }
			return painter.sprite.bounds.size;
		}
	}

}
