/*
 * Lists the ways a game can end, with None for no end.
 */
namespace BlastBall {
	public enum EndType { None, Quit, Complete, Bomb, Fillup, Fail }
}
