/*
 * Lists the features an orb may carry; Count equals the members before it.
 */
namespace BlastBall {
	public enum OrbFeature {
		None, Special, SquareRotator,
		TimeBooster, OrbChanger, Bomb, Screw,
		Count
	}
}
