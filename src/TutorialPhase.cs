/// <summary>
/// The tutorial steps run in listed order.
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
	FirstRowOrb, FirstRowSquare,
	SecondRowOrb, SecondRowSquare,
	ThirdRowOrb, ThirdRowSquare,
	TriggerExplode, ExplodeOrbs,
	TutorialMidMessage,
	SpecialBalls, SpecialRotateBall, SpecialChangeBall,
	SpecialRotateBall2, SpecialSquareSlide, SpecialChangeBall2,
	TutorialEndMessage,
	ScrewInfo, BombInfo,
	DefuseTutorial, DefuseInfo,
	/// <summary>
	/// Count must stay last; it gives the number of phases.
	/// </summary>
	Count
}
