/*
 * Shows an integer level in a TextMesh; SetLevel returns -1 and leaves the text alone when the
 * value is unchanged, otherwise it returns 0.
 */
using UnityEngine;

public class CounterBoxScript : MonoBehaviour {
	public Transform box;
	public TextMesh counter;
	
	private int level;

	public int Level {
		get {
			return level;
		}
		set {
			SetLevel(value);
		}
	}
	public int SetLevel(int level)
	{
		if (level == this.level) {
			return -1;
		}
		
		this.level = level;
		
		counter.text = this.level.ToString();
		return 0;
	}
}
