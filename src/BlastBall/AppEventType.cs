/*
 * Names the kinds of timed game events, from board moves through visual effects to scoring and
 * game end.
 */
namespace BlastBall {
	public enum AppEventType {
		None,
		PlaceOrb, MoveSquare, RotateSquare, UseSpecial,
		ChangeOrbType, UnscrewOrb, DefuseBomb, RemoveOrb,
		UpgradeOrb, UpgradeOrb2, UberUpgradeOrb,
		PassOrb, DowngradeOrb, UberDowngradeOrb,
		RemoveSpecial, OrbExplosion, UberExplosion,
		ScoreBubble, MultiplierFly, ComboFly,
		CircleEffect, UberEffect, ElectricUberEffect,
		NextPhase, RowCreated,
		PowerSquareTick, UpdateScore, UpdateMultiplier,
		EndGame, NewUberBall,
		/// <summary>
		/// Count's value equals the number of members above it, None included.
		/// </summary>
		Count
	}
}
