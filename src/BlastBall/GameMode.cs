/*
 * Lists the game modes, including tutorial variants of Classic, Versus and Endless.
 */
namespace BlastBall {
	public enum GameMode {
		None, Classic, ClassicTutorial1, ClassicTutorial2, Versus,
		VersusTutorial, Endless, EndlessTutorial, Go
	}
}
