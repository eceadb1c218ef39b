/*
 * Keeps a row of instantiated icon sprites centred on localCenter, driven by a count and a fill
 * level. SetCount grows or shrinks the row and resets every icon, and the level, to 0. SetLevel
 * then gives the first level icons sprite 1 and the rest sprite 0. With the effect flag, each icon
 * still on sprite 0 gets an explosion and a sound instead, and ObjectController switches its
 * sprite later through SetIcon.
 */
using UnityEngine;
using System.Collections.Generic;

public class CounterIconScript : MonoBehaviour {
	public TextMesh label;
	public aSpritePack icon;
	public Vector3 localCenter = Vector3.down * 0.4f;
	public float distance = 0.5f;

	private List<aSpritePack> icons = new List<aSpritePack>();
	private int count;
	private int level;

	private void Awake()
	{
		// Falls back to a TextMesh on the same object when none is assigned.
		if (label == null)
		{
			label = gameObject.GetComponent<TextMesh>();
		}
	}

	public int Count {
		get {
			return count;
		}
		set {
			SetCount(value);
		}
	}
	/// <summary>
	/// Returns -1 when unchanged. Surplus icons are removed from the front of the list, then all
	/// icons are recentred and reset to sprite 0, and the level goes back to 0 with them.
	/// </summary>
	public int SetCount(int count)
	{
		if (count == this.count) {
			return -1;
		}
		
		this.count = count;
		
		if (count > icons.Count)
		{
			for (int i=count-icons.Count; i>0; --i)
			{
				var newIcon = Instantiate(icon) as aSpritePack;
				newIcon.transform.parent = transform;
				icons.Add(newIcon); 
			}
		}
		else if (count < icons.Count)
		{
			for (int i=0; i<icons.Count-count; ++i)
			{
				Destroy(icons[i].gameObject);
			}
			icons.RemoveRange(0, icons.Count-count);
		}
		
		// Centres the row, for example 3 icons with distance 0.5 shift the origin left by
		// (3-1)*0.5*0.5 = 0.5, so the icons sit at x offsets -0.5, 0 and +0.5 from localCenter.
		Vector3 origin = localCenter + Vector3.left * ((icons.Count-1) * distance * 0.5f);
		for (int i=0; i<icons.Count; ++i)
		{
			icons[i].transform.localPosition = origin + Vector3.right * i * distance;
			icons[i].SetSprite(0);
			Debug.Log(icons[i].name);
			Debug.Log(icons[i].transform.localPosition);
		}
		level = 0;
		return 0;
	}
	
	
	public int Level {
		get {
			return level;
		}
		set {
			SetLevel(value, false);
		}
	}
	public int SetLevel(int level, bool withEffect)
	{
		// Expects level to be no greater than the icon count, since icons[i] is read for every i
		// below it.
		if (level == this.level)
		{
			return -1;
		}
		
		this.level = level;
		
		// fill up
		
		for (int i=0; i<level; ++i)
		{
			// Only icons still showing sprite 0 explode; ones already filled are just set to
			// sprite 1 again.
			if (withEffect && (icons[i].Index == 0))
			{
				var effect = EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, icons[i].transform.position);
				effect.gameObject.transform.localScale = Vector3.one * 0.6f;
				SoundController.Default.PlayClip(SoundController.Default.orbExplosion);
				ObjectController.Default.CallBack(this.gameObject, "SetIcon", i, 0.1f);	
			}
			else
			{
				icons[i].SetSprite(1);
			}
		}
		
		// fill down
		for (int i=level; i<icons.Count; ++i)
		{
			icons[i].SetSprite(0);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Target of the 0.1 s delayed callback from SetLevel; index is the icon that exploded.
	/// </summary>
	public void SetIcon(int index)
	{
		icons[index].SetSprite(1);
	}
}
