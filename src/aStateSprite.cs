using UnityEngine;

/// <summary>
/// A sprite that shows one state out of a set, such as an empty or a filled icon: an aSpritePack
/// whose current index is read back with GetSprite.
/// </summary>
public class aStateSprite : aSpritePack {

	public int GetSprite() {
		return Index;
	}
}
