/*
 * Shows the picture that aFriendsController.main returns for a level, and keeps the object hidden
 * when no picture exists.
 */
using UnityEngine;

public class ProfilePictureScript : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
	private int currentLevel = -1;

	public void SetLevel(int level)
	{
		currentLevel = level;
		// Hidden first, so a level with no picture leaves no stale sprite visible.
		gameObject.SetActive(false);
		GetPicture();
	}
	
	private void GetPicture()
	{
		Sprite pic = aFriendsController.main.GetPictureForLevel(currentLevel);
		
		if (pic == null)
		{
			return;
		}
		
		spriteRenderer.sprite = pic;
		gameObject.SetActive(true);
	}
}
