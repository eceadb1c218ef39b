using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps which tutorials are done, one PlayerPrefs key per TutorialTypes, and plays the board's
/// tutorial steps. Each TutorialPhase shows its text (the tutorial messages are listed in
/// TutorialPhase order) and points at what the step asks for: a phase can have several sub-phases,
/// one pointer each, and NextSubPhase moves to the next one.
/// </summary>
public class TutorialController : MonoBehaviour
{
	public static TutorialController Default;

	// the professor's messages at the top of the board
	public TutorialChatScript chat;
	// the screw and bomb info at the bottom, with the table's continue button (index 9)
	public TutorialInfoScript info;
	public GameObject orbPointerPrefab;
	public GameObject squarePointerPrefab;
	// label of the options menu's skip / reset tutorial button
	public TextMesh tutorialLabel;
	// seconds before a pointer starts, so that the message is in first
	public float pointerDelay = 1.0f;

	private static readonly string keyTutorial = "tut";
	private static bool[] done = new bool[(int)TutorialTypes.Count];

	// pointer steps below this are orb pointer phases, from it on square pointer phases
	private const int square = 100;

	private TutorialPhase currentPhase = TutorialPhase.None;
	private int subPhase;
	private List<OrbPointerScript> orbPointers = new List<OrbPointerScript>();
	private List<SquarePointerScript> squarePointers = new List<SquarePointerScript>();

	public TutorialController()
	{
		Default = this;
	}

	#region Tutorials done
	public static void LoadTutorialInfo()
	{
		for (int i = 0; i < done.Length; i++) {
			done[i] = (PlayerPrefs.GetInt(keyTutorial + i, 0) == 1);
		}
	}

	public static bool Done(TutorialTypes type)
	{
		return done[(int)type];
	}

	public static void SetTutorial(TutorialTypes type, bool isDone)
	{
		done[(int)type] = isDone;
		PlayerPrefs.SetInt(keyTutorial + (int)type, isDone ? 1 : 0);
	}

	public static bool TutorialComplete
	{
		get { return Done(TutorialTypes.GameTutorial); }
		set {
			SetTutorial(TutorialTypes.GameTutorial, value);
			CheckTutorialState();
		}
	}

	public static bool BoostTutorialComplete
	{
		get { return Done(TutorialTypes.BoostTutorial); }
		set { SetTutorial(TutorialTypes.BoostTutorial, value); }
	}

	/// <summary>
	/// The options button offers to skip the game tutorial until it is complete, and to reset it
	/// after.
	/// </summary>
	public static void CheckTutorialState()
	{
		if (Default != null && Default.tutorialLabel != null) {
			Default.tutorialLabel.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, TutorialComplete ? 16 : 15);
		}
	}
	#endregion

	#region Tutorial steps
	public TutorialPhase GetCurrentPhase()
	{
		return currentPhase;
	}

	/// <summary>
	/// Setting the phase that is already current changes nothing.
	/// </summary>
	public void SetPhase(TutorialPhase phase)
	{
		if (phase == currentPhase) {
			return;
		}
		currentPhase = phase;
		subPhase = 0;
		RemoveOrbPointers();
		RemoveSquarePointers();
		ShowMessage();
		ShowPointer();
	}

	public void NextSubPhase()
	{
		subPhase++;
		ShowPointer();
	}

	public void RemoveOrbPointers()
	{
		foreach (OrbPointerScript pointer in orbPointers) {
			if (pointer != null) {
				pointer.Stop();
			}
		}
		orbPointers.Clear();
	}

	private void RemoveSquarePointers()
	{
		foreach (SquarePointerScript pointer in squarePointers) {
			if (pointer != null) {
				pointer.Stop();
			}
		}
		squarePointers.Clear();
	}

	private void ShowMessage()
	{
		// The tutorial's own screens are overlays; their button hands back to the table.
		if (currentPhase == TutorialPhase.TutorialMessage) {
			ShowOverlay(OverlayStyle.TutorialIntro);
		} else if (currentPhase == TutorialPhase.TutorialMidMessage) {
			ShowOverlay(OverlayStyle.TutorialMid);
		} else if (currentPhase == TutorialPhase.TutorialEndMessage) {
			ShowOverlay(OverlayStyle.TutorialEnd);
		}

		// The info phases hold the board until the info's continue button is tapped.
		if (currentPhase == TutorialPhase.ScrewInfo ||
		    currentPhase == TutorialPhase.BombInfo ||
		    currentPhase == TutorialPhase.DefuseTutorial ||
		    currentPhase == TutorialPhase.DefuseInfo)
		{
			chat.Hide();
			info.Show((int)currentPhase);
		} else if (LanguageScript.GetText(LanguageScript.StringType.TutorialMessages, (int)currentPhase).Length > 0) {
			info.Hide();
			chat.Show((int)currentPhase);
		} else {
			chat.Hide();
			info.Hide();
		}
	}

	private void ShowOverlay(OverlayStyle style)
	{
		if (OverlayScript.Default.IsShowing) {
			OverlayScript.Default.Switch(style);
		} else {
			OverlayScript.Default.Show(style);
		}
		OverlayScript.Default.SetTapCallback(0, TableScript.Default.gameObject, "DidCloseTutorialMessage");
	}

	private void ShowPointer()
	{
		int[] steps = GetPointerSteps(currentPhase);
		if (subPhase >= steps.Length) {
			return;
		}
		if (steps[subPhase] < square) {
			OrbPointerScript pointer = ((GameObject)Instantiate(orbPointerPrefab)).GetComponent<OrbPointerScript>();
			pointer.StartFlashing(steps[subPhase], pointerDelay);
			orbPointers.Add(pointer);
		} else {
			SquarePointerScript pointer = ((GameObject)Instantiate(squarePointerPrefab)).GetComponent<SquarePointerScript>();
			pointer.StartFlashing(steps[subPhase] - square, pointerDelay);
			squarePointers.Add(pointer);
		}
	}

	/// <summary>
	/// The pointer of each sub-phase: the spot that TableScript accepts in that step. A special
	/// ball step first points at the special to tap, then at the square to rotate or the ball to
	/// change.
	/// </summary>
	private static int[] GetPointerSteps(TutorialPhase phase)
	{
		switch (phase) {
			case TutorialPhase.PlaceFirstBall:
			case TutorialPhase.SpecialBalls:
				return new int[] { 0 };				// ball (1,1)
			case TutorialPhase.MoveFirstSquare:
				return new int[] { square + 0 };	// square (2,0) to the right
			case TutorialPhase.PlaceSecondBall:
				return new int[] { 1 };				// ball (5,6)
			case TutorialPhase.MoveSecondSquare:
				return new int[] { square + 1 };	// square (3,0) to the right
			case TutorialPhase.PlaceThirdBall:
				return new int[] { 2 };				// ball (2,1)
			case TutorialPhase.MoveThirdSquare:
				return new int[] { square + 2 };	// square (1,0) to the right
			case TutorialPhase.SpecialRotateBall:
				return new int[] { 3, square + 4 };	// special (1,3), then rotate square (2,2)
			case TutorialPhase.SpecialChangeBall:
				return new int[] { 4, 5 };			// special (4,4), then ball (4,3)
			case TutorialPhase.SpecialRotateBall2:
				return new int[] { 5, square + 5 };	// special (4,3), then rotate square (1,2)
			case TutorialPhase.SpecialSquareSlide:
				return new int[] { square + 3 };	// square (3,1) up
			case TutorialPhase.SpecialChangeBall2:
				return new int[] { 6, 7 };			// special (4,5), then ball (4,6)
			default:
				return new int[0];
		}
	}
	#endregion
}
