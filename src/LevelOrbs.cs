/*
 * Shows the first level orbs in the array and hides the rest.
 */
using UnityEngine;

public class LevelOrbs : MonoBehaviour
{
	public Transform[] orbs;

	public void SetLevel(int level)
	{
		for(int i = 0; i < orbs.Length; i++)
			orbs[i].gameObject.SetActive(i < level);
	}

}
