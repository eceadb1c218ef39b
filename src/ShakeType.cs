/// <summary>
/// Names shake kinds for orb rotate, change, unscrew and defuse, bombs, all orbs, and numbered
/// tutorial steps.
/// </summary>
public enum ShakeType { None,

	OrbRotateShake, OrbChangeShake, UnscrewShake, DefuseShake,
	TutorialChangeShake1, TutorialChangeShake2,
	BombShake, AllShake,
	GoTutorialChangeShake1, GoTutorialChangeShake2, GoTutorialChangeShake3, GoTutorialChangeShake4,
	GoTutorialRotateShake1, GoTutorialRotateShake2, GoTutorialRotateShake3, GoTutorialRotateShake4
}
