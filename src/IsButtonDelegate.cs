/// <summary>
/// Receives press and release notices for a button identified by index.
/// </summary>
public interface IsButtonDelegate {
	void DidPressButton(int index);
	void DidReleaseButton(int index);
}
