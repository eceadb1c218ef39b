/// <summary>
/// The mission table: three missions per level group, entry levelGroup*3+i being mission i of the
/// group, in MissionType's order (mission texts: LanguageScript's missionMessages, same order).
/// goal is how many times GameSession must report the mission, each report adding one to its
/// counter (AppController.DidCompleteMission). A reset mission must be done within one game: its
/// counter goes back to zero at the end of a game unless the goal was reached.
/// </summary>
public static class Missions
{
	public class Mission
	{
		public int goal;
		public bool reset;

		public Mission(int goal, bool reset)
		{
			this.goal = goal;
			this.reset = reset;
		}
	}

	public static readonly Mission[] info = {
		// level group 0
		new Mission(1, false),	// BlastHorizontalRow: Blast a horizontal row
		new Mission(1, false),	// Slide3: Slide 3 squares at once
		new Mission(1, false),	// BlastVerticalRow: Blast a vertical row
		// level group 1
		new Mission(1, false),	// BlastDiagonalRow: Blast a diagonal row
		new Mission(1, false),	// BlastBomb: Blast a row containing a bomb
		new Mission(1, false),	// BlastBySlide: Blast a row by sliding a square
		// level group 2
		new Mission(1, false),	// BlastScrew: Blast a row containing a screw
		new Mission(1, false),	// Blast6White: Blast a row of 6 yellow balls
		new Mission(1, false),	// BlastByChange: Blast a row by changing the color of a ball
		// level group 3
		new Mission(1, false),	// Blast6Black: Blast a row of 6 purple balls
		new Mission(1, false),	// BlastByRotate: Blast a row by rotating a square
		new Mission(1, false),	// Score2k: Score 2.000 or higher
		// level group 4
		new Mission(1, false),	// Score3_5k: Score 3.500 or higher
		new Mission(3, true),	// Use3Changes: Use 3 purple special balls in one game
		new Mission(3, true),	// Blast3x6White: Blast 3 rows of six yellow balls in one game
		// level group 5
		new Mission(3, true),	// Blast3x6Black: Blast 3 rows of six purple balls in one game
		new Mission(1, false),	// Score5k: Score 5.000
		new Mission(3, true),	// Use3Rotates: Use 3 yellow special balls in one game
		// level group 6
		new Mission(10, true),	// Blast10Rows: Blast 10 rows in one game
		new Mission(1, false),	// Score6_5k: Score 6.500 or higher
		new Mission(1, false),	// Blast7Black: Blast a row of 7 purple balls
		// level group 7
		new Mission(1, false),	// Score8k: Score 8.000 or higher
		new Mission(1, false),	// Blast7White: Blast a row of 7 yellow balls
		new Mission(1, false),	// UseUnscrew: Use an Unscrew boost
		// level group 8
		new Mission(1, false),	// BlastBombAndScrew: Blast a row containing a bomb and a screw
		new Mission(1, false),	// BlastBombAt1: Blast a bomb with its timer on 1
		new Mission(1, false),	// Reach2Multiplier: Get a x2 multiplier
		// level group 9
		new Mission(10, true),	// Blast10x6Orbs: Blast 10 rows of 6 balls or more in one game
		new Mission(1, false),	// Score10k: Get a score of 10.000 or higher
		new Mission(1, false),	// Finish25Orbs: Finish a game using all 25 balls
		// level group 10
		new Mission(10, true),	// Use10Changes: Use 10 purple special balls in one game
		new Mission(1, false),	// Have36Orbs: Have 36 balls in play without blasting a row
		new Mission(5, false),	// Use5Unscrew: Use 5 Unscrews
		// level group 11
		new Mission(3, false),	// Finish3Consec25Orbs: Finish 3 games in a row using 25 balls
		new Mission(1, false),	// Reach3Multiplier: Get a 3x multiplier
		new Mission(1, false),	// Score12k: Get a score of 12.000 or higher
		// level group 12
		new Mission(1, false),	// HaveUnder18Orbs: Have less than 18 balls in play at one time
		new Mission(1, false),	// Use1Defuse: Use 1 Defuse boost
		new Mission(1, false),	// Have1WhiteSquare: Create a yellow power square
		// level group 13
		new Mission(1, false),	// Have1BlackSquare: Create a purple power square
		new Mission(1, false),	// Score14k: Get a score of 14.000 or higher
		new Mission(1, false),	// Blast8Black: Blast a row of 8 purple balls
		// level group 14
		new Mission(1, false),	// Blast8White: Blast a row of 8 yellow balls
		new Mission(1, false),	// Score16k: Get a score of 16.000 or higher
		new Mission(1, false),	// Blast2Combo: Make a 2x combo blast
		// level group 15
		new Mission(1, false),	// Have2MixedSquares: Have a purple and a yellow power square for one turn
		new Mission(3, true),	// UseDefuseAndUnscrew: Use 1 Defuse and 1 Unscrew boost in one game
		new Mission(1, false),	// Finish25OrbsWithoutSpecials: Finish a game with 25 balls without using special balls
		// level group 16
		new Mission(1, false),	// HaveUnder14Orbs: Have less than 14 balls in play at one time
		new Mission(1, false),	// Score18k: Get a score of 18.000 or higher
		new Mission(1, false),	// Reach4Multiplier: Get a 4x multiplier
		// level group 17
		new Mission(1, false),	// Score20k: Get a score of 20.000 or higher
		new Mission(1, false),	// Blast3Combo: Make a 3x combo blast
		new Mission(1, false),	// FinishWithoutScrewClear: Finish a game without clearing screw balls
		// level group 18
		new Mission(1, false),	// Reach5Multiplier: Get a 5x multiplier
		new Mission(1, false),	// BlastSuperFinish: Blast balls with the Super Finish boost
		new Mission(1, false),	// Score22k: Get a score of 22.000 or higher
		// level group 19
		new Mission(1, false),	// BlastSpecialBlackRow: Blast a row containing only purple special balls
		new Mission(1, false),	// HoldSquare3Turns: Hold a power square for 3 turns
		new Mission(1, false),	// Blast8Diagonal: Blast a diagonal row of 8 balls
		// level group 20
		new Mission(1, false),	// EquipRewind: Equip the Rewind boost
		new Mission(1, false),	// BlastSpecialWhiteRow: Blast a row containing only yellow special balls
		new Mission(1, false),	// Reach4Multiplier2: Get a 4x multiplier
		// level group 21
		new Mission(1, false),	// EquipSuperStart: Start a game with the Super Start boost
		new Mission(1, false),	// Score24k: Get a score of 24.000 or higher
		new Mission(1, false),	// HaveUnder10Orbs: Have less than 10 balls in play at one time
		// level group 22
		new Mission(1, false),	// Equip3Bursts: Equip 6 boosts at once.
		new Mission(1, false),	// Blast6Specials: Blast a row of 6 special balls
		new Mission(1, false),	// Have1SpecialWhiteSquare: Create a yellow specials power square
		// level group 23
		new Mission(1, false),	// Have1SpecialBlackSquare: Create a purple specials power square
		new Mission(1, false),	// Blast7Specials: Blast a row of 7 special balls
		new Mission(1, false),	// EquipExtraBalls: Start a game with the Extra Balls boost
		// level group 24
		new Mission(2, false),	// Blast2x3Combo: Make two 3x combo blast
		new Mission(1, false),	// Score26k: Get a score of 26.000 or higher
		new Mission(1, false),	// Finish35Orbs: Finish a game using 35 balls
		// level group 25
		new Mission(1, false),	// Have39Orbs: Have 39 balls in play without blasting a row
		new Mission(1, false),	// Score28k: Get a score of 28.000 or higher
		new Mission(1, false),	// EquipMultiplierCooldown: Start a game with the +1 Multiplier Cooldown boost
		// level group 26
		new Mission(1, false),	// Blast8DiagonalSpecials: Blast a diagonal row of 8 special balls
		new Mission(1, false),	// Blast4Combo: Make a 4x combo blast
		new Mission(1, false),	// EquipCoinBoost: Start a game with the +10% score boost
		// level group 27
		new Mission(1, false),	// Have1UberSquare: Create an über power square
		new Mission(1, false),	// Score50k: Get a score of 50.000 or higher
		new Mission(1, false),	// EquipMultiplierMaximizer: Start a game with the Multiplier Maximizer boost
		// level group 28
		new Mission(1, false),	// Score100k: Get a score of 100.000 or higher
		new Mission(1, false),	// Equip6xMultiplier: Start a game with the 6x Multiplier boost
		new Mission(1, false),	// Reach6Multiplier: Get a 6x multiplier
		// level group 29
		new Mission(1, false),	// Blast8Specials: Blast a row of 8 special balls
		new Mission(1, false),	// BlastComboAt6Multiplier: Make a combo while having a 6x multiplier
		new Mission(1, false),	// Score200k: Get a score of 200.000 or higher
	};
}
