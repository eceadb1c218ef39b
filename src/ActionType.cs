/// <summary>
/// Lists the action kinds: none, a callback, a fade or a shared fade.
/// </summary>
public enum ActionType { 
	NoAction,
	Callback,
	Fade,
	SharedFade
}
