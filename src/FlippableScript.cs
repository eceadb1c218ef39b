/*
 * A MonoBehaviour exposing a parameterless public Flip method with an empty body.
 */
using UnityEngine;

public class FlippableScript : MonoBehaviour
{
	public void Flip()
	{
	}
}
