/// <summary>
/// Receives callbacks when an overlay finishes showing or hiding, or a button is tapped.
/// </summary>
public interface OverlayHandler {
	void DidFinishShowingOverlay();
	void DidFinishHidingOverlay();
	void DidTapButton(int button);
}
