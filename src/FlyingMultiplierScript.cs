using UnityEngine;

/// <summary>
/// A new multiplier flying from the row that made it to the table's multiplier menu. It arrives after
/// one second, when TableScript updates the menu, and is removed then.
/// </summary>
public class FlyingMultiplierScript : MonoBehaviour {

	const float flightTime = 1.0f;

	/// <summary>
	/// Shows the sprite of the multiplier (sprite index multiplier - 1, as the multiplier menu).
	/// </summary>
	public void Init(Vector3 from, int multiplier) {
		transform.position = from;
		GetComponent<aSpritePack>().SetSprite(multiplier - 1);

		iTween.MoveTo(gameObject, TableScript.Default.multiplierMenu.transform.position, flightTime);
		Destroy(gameObject, flightTime);
	}
}
