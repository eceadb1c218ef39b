/*
 * Draws a countdown bar by cropping barSprite horizontally to the fraction timer/maxTimer. Setting
 * the maximum accepts only positive values and refills the timer. The Timer setter clamps
 * negatives to 0 and skips unchanged values, while SetTimer applies any value directly.
 */
using UnityEngine;

public class TimeBarScript : MonoBehaviour {
	public SpriteRenderer timeGlow;
	public Sprite glowSprite;
	
	public SpriteRenderer timeBar;
	public Sprite barSprite;

	private float maxTimer = 1.0f;
	private float timer = 1.0f;
	
	public void Reset()
	{
		timer = maxTimer;
		UpdateBar();
	}
	
	public float MaxTimer {
		get {
			return maxTimer;
		}
		set {
			SetMaxTimer(value);
		}
	}
	public void SetMaxTimer(float maxTimer)
	{
		if (maxTimer > 0)
		{
			this.maxTimer = maxTimer;
			Reset();
		}
	}
	
	public float Timer {
		get {
			return timer;
		}
		set {
			if (value < 0 && timer != 0) {
				SetTimer(0);
			} else if (value >= 0 && value != timer) {
				SetTimer(value);
			}
		}
	}
	public void SetTimer(float timer)
	{
		this.timer = timer;
		UpdateBar();
	}
	
	
	private void UpdateBar()
	{
		if (maxTimer > 0)
		{
			// For example, timer 3 of maxTimer 12 keeps a quarter of the sprite's width, with the
			// pivot at the middle of its left edge.
			Rect area = new Rect(0,0, barSprite.rect.width * (timer/maxTimer), barSprite.rect.height);
			timeBar.sprite = aSpriteEx.GetArea(barSprite, area, new Vector2(0,0.5f));
		}
	}
}
