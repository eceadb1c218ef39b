/// <summary>
/// The two states of a fade: faded out, then faded in.
/// </summary>
public enum FadePhase { FadedOut, FadedIn }
