/*
 * Shows a row of state icons from a bit mask, where bit i set means icon i is filled. SetFillup
 * turns a count into a mask of that many low bits, and SetByte stores it and refreshes only on
 * change. With effects on, icons going from sprite 0 to filled explode with a sound, and ShowLevel
 * sets their sprite 0.1 s later from the mask as it is then.
 */
using UnityEngine;

public class FillupIconsScript : MonoBehaviour {
	
	public aStateSprite[] levelIcons;

	private int currentFillupByte;
	
	public void SetFillup(int fillup, bool showEffects)
	{
		int value = 0;
		for (int i=0; i<fillup; ++i)
		{
			// For example, fillup 3 adds 1, 2 and 4, giving 7 (binary 111).
			value += (1<<(i&31));
		}
		SetByte(value, showEffects);
	}
	
	public void SetByte(int fillupByte, bool showEffects)
	{
		if (currentFillupByte == fillupByte)
		{
			return;
		}
		
		currentFillupByte = fillupByte;
		
		Refresh(showEffects);
	}
	
	public void Refresh(bool showEffects)
	{
		for (int i=0; i<levelIcons.Length; ++i)
		{
			bool filled = (currentFillupByte & (1 << i)) != 0;
			if (showEffects && filled && (levelIcons[i].GetSprite() == 0))
			{
				//show effect
				ShowExplosion(i);
			}
			else
			{
				//immediately show
				levelIcons[i].SetSprite(filled ? 1 : 0);
			}
		}
	}
	
	private void ShowExplosion(int index)
	{
		
		var effect = EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, 
		                                                            levelIcons[index].transform.position + Vector3.back*0.2f);
		effect.transform.localScale = Vector3.one * 0.5f;
		SoundController.Default.PlayClip(SoundController.Default.fillupExplosion);
		
		ObjectController.Default.CallBack(this.gameObject, "ShowLevel", index, 0.1f);
	}
	
	private void ShowLevel(int index)
	{
		// Reads the current mask rather than the one at scheduling time, so a change within the
		// 0.1 s delay is respected.
		bool filled = (currentFillupByte & (1 << index)) != 0;
		levelIcons[index].SetSprite(filled ? 1 : 0);
	}
}
