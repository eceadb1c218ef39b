/// <summary>
/// Boost numbers as GameSession.HasBoost and TableScript.currentBoosts hold them: the boost's bit
/// in AppController.IsBoostSelected (TableReset hands it on plus 1, TableScript.Reset takes the 1
/// off again), in the order of LanguageScript's boost titles: Unscrew 0, Super Finish 1, Bomb
/// Defuse 2, Rewind 3, and so on.
/// </summary>
public enum Boost
{
	Unscrew = 0,
	BombDefuse = 2,
	Rewind = 3
}
