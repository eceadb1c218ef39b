/// <summary>
/// Names each tutorial kind; Count's value equals the number of kinds.
/// </summary>
public enum TutorialTypes
	{
		GameTutorial,
		FirstGame,
		BoostTutorial,
		BlockedSquareTutorial,
		ChangeSpecialTutorial,
		BombTutorial,
		ScrewTutorial,
		DefuseTutorial,
		DefuseBuy,
		BrainpowerTutorial,
		Count
}
