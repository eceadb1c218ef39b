/// <summary>
/// Lists overlay kinds: tutorials, session endings with and without a mission, purchases, tips and
/// messages; Count's value equals the number of members before it.
/// </summary>
public enum OverlayStyle {
	None,
	TutorialIntro,
	TutorialMid,
	TutorialEnd,
	BoostTutorial,
	TutorialReset,
	TutorialSkip,
	SessionDone,
	BombEnding,
	BombRewindEnding,
	TableFillup,
	SessionDoneNoMission,
	BombEndingNoMission,
	BombRewindEndingNoMission,
	TableFillupNoMission,
	CoinsPurchase,
	Missions,
	TipMessage,
	DailyBonusMessage,
	LanguageMessage,
	BoostBuyTip,
	BrainpowerTip,
	QuitGame,
	BrainPowerInfo,
	MaxAd1,
	MaxAd2,
	Count
}
