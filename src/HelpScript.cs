using UnityEngine;

public class HelpScript : MonoBehaviour {
	/// <summary>
	/// Three groups of rich-text help lines that use bold tags and newline breaks: store items
	/// (boosts, bursts, slots), seven in-game screen elements, and four results-screen items
	/// covering score, coins per 250 points and Facebook sharing and ranking. Each string is laid
	/// out in short lines sized for a help bubble, so edits should keep the manual line breaks. No
	/// shown code reads the array, and Start and Update have empty bodies.
	/// </summary>
	private string[][] helpText= new string[][]
	{
		new string[]
		{
			"<b>Boosts last forever.</b>\nAfter buying a boost you can\nequip it without limit.",
			"<b>Bursts last 3 turns.</b>\nAfter buying a burst you can\nequip it for 3 blasts.",
			"These <b>slots</b> can be used to\nequip 3 boosts (left)\nand 3 bursts (right)."
		},
		new string[]
		{
			"The <b>multiplier</b> rises\nif you keep blasting rows.\nKeep it up!",
			"Tap the <b>pause button</b>\nfor help or to go back\nto the main menu.",
			"Your <b>total score</b> this round.\nA high multiplier results\nin impressive high scores!",
			"The <b>ball bar</b> shows\nhow many balls you have left.\nUse them wisely.",
			"<b>Next ball</b> zone.\nTap & drag the next ball\ninto the playing field.",
			"Equip up to 3 <b>boosts</b>\nin the boost store.\nTheir use is unlimited.",
			"Equip up to 3 <b>bursts</b>\nin the boost store.\nThey last 3 games."
		},
		new string[]
		{
			"Your <b>total score</b> for this game",
			"You gain <b>1 coin</b> for\nevery <b>250 points</b> scored.\nThe <b>daily play bonus</b>\nwill increase your profit!",
			"Share your score on\nFacebook and receive\n<b>free coins</b>!",
			"Connect to <b>Facebook</b> to\nsee how you rank up against\nyour friends (no spam!)"
		}
	};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
