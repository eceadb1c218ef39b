/*
 * Lists orb kinds Black, White and Gray, plus None and a closing Count.
 */
namespace BlastBall {
	public enum OrbType {
		None, Black, White, Gray,
		Count
	}
}
