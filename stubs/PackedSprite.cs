// Stands in for PackedSprite of SpriteManager 2 (a sprite-animation asset for Unity, an outside asset; not its
// code): a sprite with frame animations, of which only what aButton calls is here. Nothing is drawn: it keeps the
// animation and frame it shows. A playing animation advances one frame per 1/framerate seconds of game time; at
// its last frame it starts again if it loops, else it stops there.
using System;
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	/// <summary>One frame animation of the sprite.</summary>
	[Serializable]
	public class Anim
	{
		public int frameCount = 1;
		public float framerate = 15f;
		public bool loop;
	}

	public Anim[] animations = new Anim[0];

	/// <summary>The animation shown (-1: none yet) and its frame.</summary>
	public int curAnim = -1;
	public int curFrame;
	public bool playing;
	float frameTime;

	public void PlayAnim(int index)
	{
		if (index < 0 || index >= animations.Length) {
			Debug.LogWarning(name + ": PackedSprite has no animation " + index);
			return;
		}
		curAnim = index;
		curFrame = 0;
		frameTime = 0f;
		playing = true;
	}

	/// <summary>Stops on the frame it shows.</summary>
	public void StopAnim()
	{
		playing = false;
	}

	public void SetCurFrame(int index)
	{
		if (curAnim < 0) return;
		curFrame = Mathf.Clamp(index, 0, animations[curAnim].frameCount - 1);
		frameTime = 0f;
	}

	void Update()
	{
		if (!playing || curAnim < 0 || animations[curAnim].framerate <= 0f) return;
		Anim anim = animations[curAnim];
		frameTime += Time.deltaTime;
		while (playing && frameTime >= 1f / anim.framerate) {
			frameTime -= 1f / anim.framerate;
			if (curFrame + 1 < anim.frameCount) {
				curFrame++;
			} else if (anim.loop) {
				curFrame = 0;
			} else {
				playing = false;
			}
		}
	}
}
