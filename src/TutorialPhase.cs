/// <summary>
/// Tutorial steps in declaration order: placing and moving the first three balls, more rows,
/// congratulations, explosions, special balls, then screw, bomb and defuse information; Count's
/// value equals the number of members before it.
/// </summary>
public enum TutorialPhase { None, TutorialMessage,
	PlaceFirstBall, MoveFirstSquare,
	PlaceSecondBall, MoveSecondSquare,
	PlaceThirdBall, MoveThirdSquare,
	MoreRows, PlaceBall, MoveSquare,
	MoreRowsWithOrb,
	MoreRowsWithSquare,
	BlockedSquare,
	ChangeSpecial,
	CongratsFirstRow1, CongratsFirstRow2,
	CongratsSecondRow1, CongratsSecondRow2,
	CongratsThirdRow1, CongratsThirdRow2,
	TriggerExplode, ExplodeOrbs,
	TutorialMidMessage,
	SpecialBalls, SpecialRotateBall, SpecialChangeBall,
	SpecialRotateBall2, SpecialSquareSlide, SpecialChangeBall2,
	TutorialEndMessage,
	ScrewInfo, BombInfo,
	DefuseTutorial, DefuseInfo,
	Count
}
