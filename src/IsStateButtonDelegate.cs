/// <summary>
/// Receives press and release notices by button index, also passing the button's current state.
/// </summary>
public interface IsStateButtonDelegate
{
	void DidPressButton(int index, int currentState);
	void DidReleaseButton(int index, int currentState);
}
