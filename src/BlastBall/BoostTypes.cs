/*
 * Lists the boost kinds; Count's value equals the number of members before it.
 */
namespace BlastBall {
	public enum BoostTypes {
		None,
		SuperStart,
		SuperFinish,
		ExtraCoins,
		MultiplierMaximizer,
		ExtraMultiplier,
		Screwdriver,
		BombDefuser,
		MoveRewind,
		AdditionalOrbs,
		MultiplierCooldown,
		Count
	};
}
