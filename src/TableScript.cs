/*
 * Runs the on-screen board of the game. It builds the square and orb views, turns touches into
 * moves on a GameSession model, and replays the model's queued events as effects, sounds, score
 * bubbles and multiplier changes. A TablePhase value decides what a touch means, and it changes
 * only through SetPhase, which first runs EndPhase for the old phase and then sets up the visuals
 * for the new one. Each frame, Update advances the session, drains its events, refreshes the turns
 * display, checks for game over and only then reads input. A game starts through Show, then Reset,
 * then ShowTable, whose timed callbacks reveal the squares and end in ShowCurrentOrb, which opens
 * OrbPick.
 */
using UnityEngine;
using BlastBall;
using calvovo;

/// <summary>
/// The class registers itself in the static Default when constructed. As the button delegate, it
/// receives pause, info and boost-slot releases through DidReleaseButton.
/// </summary>
public class TableScript : MonoBehaviour, IsButtonDelegate
{
	/// <summary>
	/// Phases of input handling. The usual turn runs OrbPick, OrbMove, SquareSelect, SquareMove,
	/// SquareSlide and back to OrbPick. UseSpecial events enter RotationSelect or OrbChangeSelect,
	/// and boost taps enter OrbUnscrewSelect or OrbDefuseSelect. WaitPhase ignores touches until
	/// the reveal finishes.
	/// </summary>
	public enum TablePhase
	{
		/// <summary>
		/// NoPhase is the value 0 that currentPhase starts with. Update returns early in it, right
		/// after the turns animation step, so the session is not advanced.
		/// </summary>
		NoPhase,
		OrbPick,
		OrbMove,
		SquareSelect,
		SquareMove,
		SquareSlide,
		RotationSelect,
		RotationStart,
		RotationPerform,
		OrbChangeSelect,
		OrbUnscrewSelect,
		OrbDefuseSelect,
		WaitPhase,
		EndPhase
	};

	// no orb or square is touched
	private const int nothingTouched = -100;
	
	// half size of the touch area of a square
	private const float squareHitExtent = 1.2421875f;
	
	// time needed to play effects
	private const float flipDuration = 0.4f;

	/// <summary>
	/// Seconds the "COMBO X" text stays flat in comboPhase 3 before it flips back to the score.
	/// </summary>
	private const float comboWaitDuration = 1.5f;
	
	/// <summary>
	/// Assigned in the constructor, so it refers to the most recently constructed instance.
	/// </summary>
	public static TableScript Default;
	
	/// <summary>
	/// Grows by 0.01 per frame while animateTurnsLeft is set. It stops once it passes 1.0, so it
	/// can end at about 1.01.
	/// </summary>
	private float turnsAnimAmount = 0.0f;
	
	public static bool animateTurnsLeft = false;
	
	public static Vector3 TopLeftSquare = new Vector3(-3.6f, 3.8f, 0.0f);
	
	// the size of the square.
	public static float SquareSize = 2.4f;
	
	public GameObject orbPrefab;
	
	public GameObject squarePrefab;
	
	public GameObject scoreBubble;
	
	public GameObject flyingMultiplier;
		
	/// <summary>
	/// Its sprite index is always the multiplier minus one, so a multiplier of 1 shows sprite 0.
	/// </summary>
	public aSpritePack multiplierMenu;
	
	// the scoring (to count the points)
	public ScoreScript scoreScript;
	
	// the ClassicEndScript object
	public ClassicEndScript endScript;
	
	public BackgroundScript backgroundScript;
	
	// the interfaces of this game 
	public aMenu[] interfaces;

	// the 4x4 square table
	public aMenu table;
	
	// definition for the orb slot
	public aFlashEffect orbSlotEffect;
	/// <summary>
	/// Shown while a square is being chosen (SquareSelect), and hidden on Reset and in OrbPick,
	/// RotationSelect and EndPhase.
	/// </summary>
	public Transform orbSlotSquare;

	/// <summary>
	/// Timer receives game.TurnsLeft() every frame outside the tutorials, and Restart and Reset set
	/// MaxTimer back to 1.0.
	/// </summary>
	public TimeBarScript timerBar;
	/// <summary>
	/// Holds the turns-left text written by UpdateTimer. Restart clears it.
	/// </summary>
	public TextMesh turnsLabel;
	
	// audio clips of the game
	public AudioClip orbExplodeA;
	/// <summary>
	/// One-shot clips played through SoundController.Default.PlayClip at the moment of each action
	/// or event.
	/// </summary>
	public AudioClip orbPickA;
	public AudioClip orbPutA;
	public AudioClip orbUseSpecialA;
	public AudioClip orbChangeA;
	public AudioClip squareRotateA;
	public AudioClip squareSlideA;
	public AudioClip bombExplodeA;
	public AudioClip rewindA;
	public AudioClip unscrewA;
	public AudioClip defuseA;
	public AudioClip negativeA;
	public AudioClip electricSurgeA;
	public AudioClip uberSoundA;
	public AudioClip multiplierUpA;
	public AudioClip multiplierDownA;
	public AudioClip gameOverSound;
	
	/// <summary>
	/// Looping controllers that are faded or stopped rather than replayed. Pause, phase changes and
	/// Clear all fade them, and Update restarts powerSquareSound whenever power squares exist.
	/// </summary>
	public aSoundController orbHoldSound;
	public aSoundController powerSquareSound;
	public aSoundController endingSound;
	public aSoundController clockTick;
	
	// effects
	public GameObject circleEffect;
	
	/// <summary>
	/// LoadDebugInfo fills this from the PlayerPrefs keys "row5" to "row8". SaveDebugInfo writes
	/// the same keys back.
	/// </summary>
	private float[] timeBonusPerRow; // 3 4 5 6
	private float timeBonusPerOrb; // 3

	// data logics
	private GameSession game;
	/// <summary>
	/// Indexed by square id, the same index passed to game.GetSquare(i) in Init, and not by table
	/// position. game.GetSquareId(line, column) converts a position to the id used here.
	/// </summary>
	private SquareScript[] squares;
	private TablePhase currentPhase = 0;
	/// <summary>
	/// The single view of the orb waiting to be placed. InitCurrent binds it again to
	/// game.currentOrb after each Init and ShowTable.
	/// </summary>
	private OrbScript currentOrb;
	/// <summary>
	/// While true, Update skips game.Update and UpdateInput but still drains events and runs the
	/// timers.
	/// </summary>
	public bool isPaused = false;
	
	/// <summary>
	/// Touch point where the rotation drag began. Every frame's rotation angle is measured from it,
	/// not from the previous frame.
	/// </summary>
	private Vector3 rotationPos;
	/// <summary>
	/// Where the finger first touched the square. A drag farther than 0.15 units from here turns
	/// the tap into a slide, and slide previews measure their distance from this point.
	/// </summary>
	private Vector3 squareTapPos;
	/// <summary>
	/// Tap point relative to the square's centre. Subtracting it keeps the dragged square under the
	/// finger instead of snapping its centre to the finger.
	/// </summary>
	private Vector3 squareTapOffset;
	
	/// <summary>
	/// Square id (not position) of the square being dragged, used to index squares and
	/// game.GetSquare.
	/// </summary>
	private int selectedSquare;
	/// <summary>
	/// Table line and column of the square being dragged. Slide targets are computed from it.
	/// </summary>
	private Position selectedPos;
	
	// valid position to slide the square when changing its direction
	private Position validSlidePos;
	
	/// <summary>
	/// Updated on every drag frame of a slide, even when the square is screwed and cannot move.
	/// </summary>
	private Direction lastMoveDirection = Direction.None;
	
	/// <summary>
	/// Square id chosen in RotationSelect. RotationPerform rotates and commits this square.
	/// </summary>
	private int rotatingSquare;
	
	/// <summary>
	/// One counter per boost slot, and Reset gives each the sprite of its slot's boost id. An Index
	/// below 0 marks a slot as spent, which HasRewind checks.
	/// </summary>
	public aSpritePack[] boostCounters;
	
	/// <summary>
	/// Last multiplier shown. HandleEvents compares incoming MultiplierFly values with it to choose
	/// the rising animation or the falling sound.
	/// </summary>
	private int currentMultiplier = 0;
	
	public ParticleSystem orbParticles;
	public Material yellow_material;
	public Material purple_material;
	
	/// <summary>
	/// Six slots, each holding the passed boost value minus one, or -2 when no boosts array is
	/// given. The same ids are handed to game.Reset.
	/// </summary>
	private int[] currentBoosts;
	private bool shouldBlinkBoost = false;
	/// <summary>
	/// 1 when the session has the Unscrew boost, otherwise 0. TapBoost spends it.
	/// </summary>
	private int unscrewsLeft;
	private int defusesLeft;
	/// <summary>
	/// Set by a touch that begins after an unscrew or defuse phase is entered. Only a release that
	/// follows such a touch is acted on, so the release of the boost button itself selects nothing.
	/// </summary>
	private bool selectingOrb = false;
	public bool hasScrews = false;
	
	/// <summary>
	/// Tutorial 2 progress. CheckTutorial2Phase picks the next step from the first of these that is
	/// still false.
	/// </summary>
	private bool didTapFirstBlackSpecial = false;
	private bool didTapFirstWhiteSpecial = false;
	private bool didTapSecondBlackSpecial = false;
	private bool didTapSecondWhiteSpecial = false;
	
	/// <summary>
	/// True for ClassicTutorial1 and ClassicTutorial2, set at the start of Show.
	/// </summary>
	private bool tutorialMode = false;
	/// <summary>
	/// Set once the tutorial chain ends and the first real game is scheduled, then cleared in
	/// FinishGame. While set, quitting ends the tutorial instead of ending a game.
	/// </summary>
	private bool firstGame = false;
	
	/// <summary>
	/// Tutorial 1 congratulates reaching 5, 6 and 7 rows once each. These flags stop a milestone
	/// from repeating.
	/// </summary>
	private bool firstRow = false;
	private bool secondRow = false;
	private bool thirdRow = false;
	
	/*
	 * Count the turns since the last row was made.
	 */
	private int turnsSinceLastRow = 0;

	/// <summary>
	/// Fades fully in over 0.5 s before the rewind and back out over 0.5 s after it.
	/// </summary>
	public SpriteRenderer rewindFlash;

	/// <summary>
	/// Visible only outside the tutorials, toggled every frame by UpdateTimer.
	/// </summary>
	public aButton2 infoButton;
	
	public GameObject scoreMenu;
	
	/// <summary>
	/// PlayPopOrb raises this by 0.03 per call. Update puts it back to 1.0 once orbPitchTimer,
	/// which runs only while the pitch is above 1.0, passes 2 seconds.
	/// </summary>
	private float popOrbPitch = 1.0f;
	private float orbPitchTimer = 0.0f;
	public AudioClip popOrbSound;
	
	private float popSquarePitch = 1.0f;
	private float squarePitchTimer = 0.0f;
	public AudioClip popSquareSound;
	
	public aButton2 quitButton;
	
	/// <summary>
	/// Set only by ComboFly events whose value is above 1, and cleared at the end of comboPhase 3.
	/// </summary>
	private int combo; // 0 = no combo
	private float comboTimer = 0.0f;
	/// <summary>
	/// Step of the score label flip. 0 is idle, 1 turns the label edge-on, 2 turns it back flat and
	/// 3 holds the combo text.
	/// </summary>
	private int comboPhase = 0;
	
	public TextMesh scoreLabel;
	
	/// <summary>
	/// Lets the negative sound for a screwed square play only once per drag. It is cleared on
	/// release.
	/// </summary>
	private bool squareBlocked = false;
	
	/// <summary>
	/// Last turn count when the banner was last refreshed.
	/// </summary>
	private int lastBannerUpdate;
	
	/// <summary>
	/// Counts successful PlaceOrb calls. FinishGame passes it to the end screen together with
	/// rowsMade.
	/// </summary>
	private int ballsPlaced = 0;
	public int rowsMade = 0;
	
	/// <summary>
	/// Sets Default here rather than in Awake, so the static points to whichever instance was
	/// created last.
	/// </summary>
	public TableScript()
	{
		TableScript.Default = this;
	}

	void OnGUI()
	{
	}
	
	/// <summary>
	/// Clears only the turns display and the timer scale. The session and board are left as they
	/// are.
	/// </summary>
	public void Restart()
	{
		animateTurnsLeft = false;
		turnsAnimAmount = 0.0f;
		turnsLabel.text = string.Empty;
		timerBar.MaxTimer = 1.0f;
	}

	/// <summary>
	/// Starts the rewind sequence with a 0.5 s fade of the flash to opaque. iTween then calls
	/// StopRewindingGame on this object, so the board changes while it is hidden.
	/// </summary>
	private void StartRewindingGame()
	{
		rewindFlash.gameObject.SetActive(true);
		iTween.FadeUpdate(rewindFlash.gameObject, 0.0f, 0.0f);
		iTween.FadeTo(rewindFlash.gameObject, iTween.Hash("alpha", 1.0f,
	                                                      "time", 0.5f,
		                                                  "onComplete", "StopRewindingGame", "onCompleteTarget", gameObject));
	}
	
	/// <summary>
	/// Rewinds the model while the flash is opaque, then fades it back out. iTween calls
	/// DidStopRewindingGame when the fade ends.
	/// </summary>
	private void StopRewindingGame()
	{
		RewindGame(false);
		
		iTween.FadeTo(rewindFlash.gameObject, iTween.Hash("alpha", 0.0f,
		                                                  "time", 0.5f, 
		                                                  "onComplete", "DidStopRewindingGame", "onCompleteTarget", gameObject));
	}
	
	/// <summary>
	/// Last step of the rewind sequence. It hides the flash object once it is fully transparent.
	/// </summary>
	private void DidStopRewindingGame()
	{
		rewindFlash.gameObject.SetActive(false);
	}
	
	public void RewindGame(bool fromBomb)
	{
		// After the model rewinds, the input phase is chosen from the model's own phase: placing
		// an orb returns to OrbPick, anything else to SquareSelect.
		game.Rewind(fromBomb);
		
		if (game.phase == GameSession.Phase.PlaceOrb) {
			SetPhase(TablePhase.OrbPick);
		} else {
			SetPhase(TablePhase.SquareSelect);
		}
	}
	
	// Use this for initialization
	void Awake ()
	{
		// Square and orb views are created once here and reused for every game. Reset only resets
		// and activates them.
		Tool.Log("TableScript.Awake()");
		
		// init the squares (backgrounds)
		squares = new SquareScript[Table.MaxSquares];
		for (int i = 0; i < Table.MaxSquares; ++i) {
			// Each square view is parented to the table at its local origin and left inactive.
			// ShowTable activates them one by one.
			GameObject go = (GameObject)Instantiate(squarePrefab);
			go.transform.parent = table.transform;
			go.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			
			// Looks up the component by its type name string.
			squares[i] = (SquareScript)go.GetComponent("SquareScript");
			squares[i].gameObject.SetActive(false);
		}
		
		// init the orb
		GameObject orbObject = (GameObject)GameObject.Instantiate(orbPrefab);
		currentOrb = orbObject.GetComponent<OrbScript>();
		currentOrb.transform.parent = interfaces[0].transform;
		// Puts the orb on its slot, offset 0.1 along negative z from the slot effect.
		currentOrb.transform.position = orbSlotEffect.transform.position + 0.1f * Vector3.back;
		currentOrb.gameObject.SetActive(false);
		
		// Parenting the particles to the orb makes them follow it while it is dragged. SetPhase
		// later detaches and reattaches them.
		orbParticles.transform.parent = currentOrb.transform;
		orbParticles.transform.localPosition = 0.2f * Vector3.back;
		orbParticles.Stop();
		
		// Binds the views to a fresh session right away, so every square view has a model before
		// any game is shown.
		Init();
	}
	
	public void Init()
	{
		// Each call replaces the session, and every square view and the orb view are bound again
		// to its objects. Reset reuses the session through game.Reset instead.
		game = new GameSession();
		for (int i = 0; i < Table.MaxSquares; i++) {
			squares[i].Init(this, game.GetSquare(i));
		}
		
		currentOrb.InitCurrent(game.currentOrb);
	}

	public TablePhase Phase
	{
		get { return currentPhase; }
	}

	public void Reset(GameMode gameMode, int[] boosts)
	{
		// The array must exist before LoadDebugInfo writes into it.
		timeBonusPerRow = new float[4];
		LoadDebugInfo();

		orbSlotSquare.gameObject.SetActive(false);

		currentBoosts = new int[6];
		// A non-null boosts array needs at least six entries. For example, boosts[i] = 3 stores 2
		// in slot i, and a null array stores -2 in every slot.
		for (int i = 0; i < 6; i++)
			currentBoosts[i] = boosts != null ? boosts[i] - 1 : -2;
		// Each slot's counter shows its boost's icon, the one use HasRewind takes; an empty slot shows none.
		for (int i = 0; i < 6; i++)
			boostCounters[i].SetSprite(currentBoosts[i]);
		
		game.Reset(gameMode, currentBoosts, AppController.Default);
		// Unscrew and defuse each allow at most one use per game.
		unscrewsLeft = game.HasBoost((int)Boost.Unscrew) ? 1 : 0;
		defusesLeft = game.HasBoost((int)Boost.BombDefuse) ? 1 : 0;
		scoreScript.Reset(0, !tutorialMode, string.Empty, string.Empty);

		// reset squares
		for (int i = 0; i < Table.MaxSquares; i++) {
			squares[i].Reset();
			squares[i].Activate();
		}

		// ShowTable only schedules the reveal. Entering WaitPhase below keeps touches ignored
		// until ShowCurrentOrb switches to OrbPick.
		ShowTable();
		interfaces[0].Show();
		
		// finally activate the table
		isPaused = false;
		
		// multiplier
		currentMultiplier = game.Multiplier;
		multiplierMenu.SetSprite(currentMultiplier - 1);
		
		didTapFirstBlackSpecial = false;
		didTapFirstWhiteSpecial = false;
		didTapSecondBlackSpecial = false;
		didTapSecondWhiteSpecial = false;
		
		// Because this is set after ShowTable, WaitPhase is the phase in force until the scheduled
		// ShowCurrentOrb runs.
		SetPhase(TablePhase.WaitPhase);
		
		firstRow = secondRow = thirdRow = false;
		
		ballsPlaced = 0;
		rowsMade = 0;
		
		shouldBlinkBoost = false;
		
		// Silences the ending sound controller at the start of each game.
		endingSound.maxVolume = 0.0f;
		
		popOrbPitch = 1.0f;
		popSquarePitch = 1.0f;
		
		lastBannerUpdate = 0;
		
		timerBar.MaxTimer = 1.0f;
	}
	
	public void Show(GameMode gameMode, int[] boosts, bool check)
	{
		// With check set and a tutorial mode, only the introduction message is raised.
		// DidCloseTutorialMessage later calls DelayedShow, which passes check as false and builds
		// the board.
		tutorialMode = (gameMode == GameMode.ClassicTutorial1 || gameMode == GameMode.ClassicTutorial2);
		
		if (check && tutorialMode) {
			CurrentTutorialPhase = TutorialPhase.TutorialMessage;
			return;
		}
		
		quitButton.gameObject.SetActive(true);
		
		interfaces[0].Show();
		// Reset runs after the interface is shown. CheckTutorialPhase then needs the fresh
		// session's turn and phase.
		Reset(gameMode, boosts);
		
		CheckTutorialPhase();
	}
	
	public void Show(int level)
	{
	}
	
	public void Show(GameMode gameMode, int[] boosts)
	{
		// The two-argument form always checks, so tutorials first show their message.
		Show(gameMode, boosts, true);
	}
	
	public void ShowTable()
	{
		// Moves this object to its parent's origin before the reveal.
		gameObject.transform.localPosition = Vector3.zero;
		
		table.gameObject.SetActive(true);
		table.transform.localPosition = Vector3.zero;
		
		for (int i = 0; i < squares.Length; ++i) {
			squares[i].gameObject.SetActive(false);
		}

		// Reveals the squares one at a time in random order. Each step draws an index below the
		// count of squares still hidden, and if that index is already taken it walks forward to
		// the next free one. With 16 squares the reveals are scheduled at 0.6, 0.7 … 2.1 s.
		bool[] isSet = new bool[squares.Length];
		int availableSquares = squares.Length;
		float minTime = 0.5f;
		for (int i = 0; i < squares.Length; ++i) {
			
			int squareId = Random.Range(0, availableSquares);
			if (isSet[squareId] == true) {
				for (; isSet[squareId]; ++squareId);
			}
			isSet[squareId] = true;
			--availableSquares;
			
			// The delay grows by 0.1 s per square, so the last square finishes the stagger.
			minTime += 0.1f;
			
			ObjectController.Default.CallBack(gameObject, "ShowSquare", squareId, minTime);
		}
		
		currentOrb.gameObject.SetActive(false);
		// The orb appears 2.1 s after the last square is scheduled, at 4.2 s for 16 squares.
		ObjectController.Default.CallBack(gameObject, "ShowCurrentOrb", minTime + 2.1f);
		
		currentOrb.InitCurrent(game.currentOrb);
	}

	/// <summary>
	/// Called back by name from ShowTable with a delay.
	/// </summary>
	private void ShowSquare(int squareId)
	{
		squares[squareId].Show();
	}
	
	/// <summary>
	/// Last step of the reveal. Entering OrbPick here is what first enables input for a new game.
	/// </summary>
	private void ShowCurrentOrb()
	{
		currentOrb.gameObject.SetActive(true);
		
		PlayPopOrb();
		
		SetPhase(TablePhase.OrbPick);
		
		// refresh
		if (!IsInTutorialMode && AccSession.CurrentStatus.games > 2) {
			aRevMobController.ShowBanner(null);
		}
	}

	// convert from level/column to world coordinates
	public static Vector3 GetSquarePos(int line, int column)
	{
		return (TopLeftSquare + new Vector3(column * SquareSize, -line * SquareSize, 0.0f));
	}

	// convert from level/column to world coordinates
	public static Vector3 GetOrbPos(int line, int column)
	{
		return (TopLeftSquare +
			new Vector3((column / 2) * SquareSize, -(line / 2) * SquareSize, 0.0f) + 
			SquareScript.GetOrbPosition(((line % 2) * 2) + (column % 2)));
	}
	
	public static Vector3 GetMultiplierPosition(int line, int column)
	{
		// Averages the x and y of two orb positions taken from halved and rounded-up coordinates,
		// and places the result at z -2.5.
		Vector3 p0 = GetOrbPos(line / 2, column / 2);
		Vector3 p1 = GetOrbPos((line + 1) / 2, (column + 1) / 2);
		return new Vector3((p0.x + p1.x) * 0.5f, (p0.y + p1.y) * 0.5f, -2.5f);
	}

	// return nothingTouched if no square is touched
	private int GetTouchedSquare(Vector3 tapPos)
	{
		for (int i = 0; i < Table.Lines; ++i) {
			for (int j = 0; j < Table.Columns; ++j) {
				Vector3 squarePos = GetSquarePos(i, j);
				Vector3 v = tapPos - squarePos;
				if (v.x > -squareHitExtent && v.x < squareHitExtent &&
					v.y > -squareHitExtent && v.y < squareHitExtent)
				{
					return i * 4 + j;
				}
			}
		}
		return nothingTouched;
	}
	
	/// <summary>
	/// The tutorial state lives in TutorialController, and this property only reads and writes it.
	/// </summary>
	public TutorialPhase CurrentTutorialPhase {
		get {
			return TutorialController.Default.GetCurrentPhase();
		}
		set {
			TutorialController.Default.SetPhase(value);
		}
	}
	
	// return nothingTouched if no square is touched
	// used for slide move
	private int GetTouchedSquareEx(Vector3 tapPos)
	{
		// Also tests one ring of cells around the table (lines and columns -1 to 4), so a square
		// dragged past the edge still counts as over the board. Its caller only compares the
		// result with nothingTouched.
		for (int i = -1; i < 5; ++i) {
			for (int j = -1; j < 5; ++j) {
				Vector3 squarePos = GetSquarePos(i, j);
				Vector3 v = tapPos - squarePos;
				if (v.x > -squareHitExtent && v.x < squareHitExtent &&
					v.y > -squareHitExtent && v.y < squareHitExtent)
				{
					return i * 4 + j;
				}
			}
		}
		return nothingTouched;
	}

	// return nothingTouched if no square is touched
	private int GetTouchedOrb(Vector3 tapPos)
	{
		for (int i = 0; i < Table.MaxSquares; ++i) {
			int orbId = squares[i].TappedMarble(tapPos);
			if (orbId != -1) {
				return orbId;
			}
		}
		return nothingTouched;
	}
	
	void Update()
	{
		// The turns animation advances even in NoPhase, since it runs before the early return.
		if (animateTurnsLeft && turnsAnimAmount <= 1.0f)
			turnsAnimAmount += 0.01f;
		
		if (currentPhase == TablePhase.NoPhase)
			return;
		
		// special case to move to next tutor phase
		if (tutorialMode && CurrentTutorialPhase == TutorialPhase.TriggerExplode) {
			game.FinishGame(true, false);
			CurrentTutorialPhase = TutorialPhase.ExplodeOrbs;
		}
		
		if (!isPaused) {
			// Events are drained after the model update, so effects for this frame's changes are
			// shown in the same frame.
			game.Update(Time.deltaTime);
		}
		
		if (game.HasPowerSquares) {
			// The loop fades in only while power squares exist, outside EndPhase and while not
			// paused. It fades out when none remain.
			if (!powerSquareSound.IsPlaying && currentPhase != TableScript.TablePhase.EndPhase && !isPaused) {
				powerSquareSound.FadeIn();
			}
		} else {
			if (powerSquareSound.IsPlaying) {
				powerSquareSound.FadeOut();
			}
		}
		
		HandleEvents();
		UpdateTimer();
		
		if (!tutorialMode) {
			scoreScript.Set(game.Score);
		}
		
		// Ticks while a bomb exists and the lowest counter reads 1. It stops in every other case,
		// including EndPhase.
		if (currentPhase != TablePhase.EndPhase && game.HasBomb && game.GetMinCounter() == 1) {
			if (!clockTick.IsPlaying) {
				clockTick.Play();
			}
		} else {
			clockTick.Stop();
		}

		// Checked every frame. EndGame returns early once EndPhase is set, so the ending runs only
		// once.
		if (game.IsOver) {
			EndGame(false, game.GetEndType() == EndType.Bomb);
		}
		
		// Input runs last, after the game-over check, so a finished game takes no further moves.
		if (!isPaused && currentPhase != TablePhase.NoPhase && currentPhase != TablePhase.EndPhase)
			UpdateInput();
		
		// reset pop pitches
		if (popOrbPitch > 1.0f) {
			orbPitchTimer += Time.deltaTime;
			if (orbPitchTimer > 2.0f) {
				orbPitchTimer = 0.0f;
				popOrbPitch = 1.0f;
			}
		}
		
		if (popSquarePitch > 1.0f) {
			squarePitchTimer += Time.deltaTime;
			if (squarePitchTimer > 2.0f) {
				squarePitchTimer = 0.0f;
				popSquarePitch = 1.0f;
			} 
		}
		
		// combo text
		if (comboPhase == 1) {
			comboTimer -= Time.deltaTime;
			if (comboTimer < 0.0f) {
				scoreLabel.transform.eulerAngles = new Vector3(90.0f, 0.0f, 0.0f);
				
				if (combo == 0) {
					scoreScript.Pause = false;
					comboPhase = 0;
					scoreLabel.characterSize = 0.14f;
				} else if (combo > 1) {
					scoreScript.Pause = true;
					scoreLabel.text = "COMBO X" + combo;
					scoreLabel.characterSize = 0.13f;
				}
				comboTimer = flipDuration;
				comboPhase = 2;
			} else {
				scoreLabel.transform.eulerAngles = new Vector3(90.0f * (1.0f - comboTimer / flipDuration), 0.0f, 0.0f);
			}
		} else if (comboPhase == 2) {
			comboTimer -= Time.deltaTime;
			if (comboTimer < 0.0f) {
				scoreLabel.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
				
				if (combo == 0) {
					comboPhase = 0;
				} else if (combo > 1) {
					comboTimer = comboWaitDuration;
					comboPhase = 3;
				}
			} else {
				scoreLabel.transform.eulerAngles = new Vector3(90.0f * (comboTimer / flipDuration), 0.0f, 0.0f);
			}
		} else if (comboPhase == 3) {
			comboTimer -= Time.deltaTime;
			if (comboTimer < 0.0f) {
				combo = 0;
				
				comboTimer = flipDuration;
				comboPhase = 1;
			}
		}
		
		// refresh banner
		if (!IsInTutorialMode && AccSession.CurrentStatus.games > 2 && game.turns == lastBannerUpdate + 4) {
			lastBannerUpdate = game.turns;
			aRevMobController.RefreshBanner();
		}
	}

	private void PlayOrbExplosion()
	{
		SoundController.Default.PlayClip(orbExplodeA);
	}

	/// <summary>
	/// Drains every queued event until GetEvent returns null. Each event's orb or square position
	/// is converted to world space for its effect.
	/// </summary>
	private void HandleEvents()
	{
		AppEvent evnt;
		while ((evnt = game.GetEvent()) != null) {
			switch (evnt.Type) {
				case AppEventType.OrbExplosion:
					{
						OrbInfo info = evnt.OrbInfo;
						Position pos = evnt.Position;
						
						// Effects sit 2.2 along negative z from the orb position.
						Vector3 wPos = GetOrbPos(pos.line, pos.column) + 2.20f * Vector3.back;
						
						// Screwed orbs get the screw explosion, while bomb and plain orbs get the
						// same standard explosion.
						if (info.IsScrewed) {
							EffectController.Default.CreateEffect(EffectController.EffectTypes.ScrewExplosion, info.Type, wPos);
						} else if (info.HasBomb) {
							EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, info.Type, wPos);
						} else {
							EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, info.Type, wPos);
						}
						
						PlayOrbExplosion();
					}
				break;
				
				case AppEventType.UberExplosion:
					{
						Position pos = evnt.Position;
						
						Vector3 wPos = GetOrbPos(pos.line, pos.column) + 2.20f * Vector3.back;
						EffectController.Default.CreateEffect(EffectController.EffectTypes.ScrewExplosion, wPos);
						
						PlayOrbExplosion();
					}
				break;
				
				case AppEventType.ScoreBubble:
					{
						Position pos = evnt.Position;
						
						Vector3 wPos = GetOrbPos(pos.line, pos.column) + 2.20f * Vector3.back;
						
						GameObject go = (GameObject)GameObject.Instantiate(scoreBubble, wPos, Quaternion.identity);
						go.transform.parent = this.transform;
						ScoreBubble sc = (ScoreBubble)(go.GetComponent("ScoreBubble"));
						sc.Init(evnt.Info);

						sc.Run();
					}
				break;
				
				// Activating a special orb switches input: White enters rotation selection and any
				// other type enters colour change. This is the only way these two phases start.
				case AppEventType.UseSpecial:
					{
						Position pos = evnt.Position;
						
						Vector3 wPos = GetOrbPos(pos.line, pos.column) + 2.20f * Vector3.back;
						OrbInfo orbInfo = evnt.OrbInfo;
						
						if (orbInfo.Type == OrbType.White) {
							EffectController.Default.CreateEffect(EffectController.EffectTypes.UseRotation, wPos);
							SoundController.Default.PlayClip(orbUseSpecialA);
							SetPhase(TablePhase.RotationSelect);
						} else {
							EffectController.Default.CreateEffect(EffectController.EffectTypes.UseChanger, wPos);
							SoundController.Default.PlayClip(orbUseSpecialA);
							SetPhase(TablePhase.OrbChangeSelect);
						}
					}
				break;
				
				case AppEventType.MultiplierFly:
					{
						int multiplier = evnt.Info;
						// A rise with a real position plays the flying multiplier and updates the
						// menu 1.0 s later through a callback. Any other value updates the menu at
						// once and plays the down clip at half volume.
						if (multiplier > currentMultiplier && evnt.Position != new Position(-1, -1)) {
							currentMultiplier = multiplier;
							
							GameObject go = (GameObject)(GameObject.Instantiate(flyingMultiplier));
							FlyingMultiplierScript fm = go.GetComponent<FlyingMultiplierScript>();
							fm.Init(GetMultiplierPosition(evnt.Position.line, evnt.Position.column), currentMultiplier);
							
							ObjectController.Default.CallBack(gameObject, "UpdateMultiplierMenu", 1, 1.0f);
							
							SoundController.Default.PlayClip(multiplierUpA);
						} else {
							currentMultiplier = multiplier;
							
							UpdateMultiplierMenu(-1);
							
							SoundController.Default.PlayClip(multiplierDownA, 0.5f);
						}
					}
					break;
				
				case AppEventType.EndGame:
					// The tutorials end with a message step instead of the game-over sequence, and
					// the message chain in DidCloseTutorialMessage takes over.
					if (game.gameMode == GameMode.ClassicTutorial1) {
						CurrentTutorialPhase = TutorialPhase.TutorialMidMessage;
					} else if (game.gameMode == GameMode.ClassicTutorial2) {
						CurrentTutorialPhase = TutorialPhase.TutorialEndMessage;
					} else {
						GameOverPhase();
					}
					break;
				
				case AppEventType.PowerSquareTick:
					{
						
						// The event carries a square id, so the model gives the table position for
						// the bubble.
						Position pos = game.GetSquare(evnt.SquareId).position;
						
						Vector3 wPos = GetSquarePos(pos.line, pos.column) + 3.20f * Vector3.back;
						
						GameObject go = (GameObject)GameObject.Instantiate(scoreBubble, wPos, Quaternion.identity);
						go.transform.parent = this.transform;
						ScoreBubble sc = (ScoreBubble)(go.GetComponent("ScoreBubble"));
						// The bubble shows ten times the modifier, so a modifier of 3 shows 30. It
						// is placed 3.2 along negative z from the square's centre.
						sc.Init(evnt.Modifier * 10);
						sc.Run();
						
						GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreatePowerSquare, 100.0, true);
						
						AccSession.CurrentStatus.squareTurns++;
					}
				break;
				
				// remove orb id square id
				case AppEventType.RemoveOrb:
					// The square view removes the orb at the index within that square.
					squares[evnt.OrbSquare].RemoveOrb(evnt.OrbIndex);
					break;
				
				// Passing and upgrading orbs only hide the orb view in the square.
				case AppEventType.PassOrb:
						squares[evnt.OrbSquare].HideOrb(evnt.OrbIndex);
					break;
					
				case AppEventType.UpgradeOrb:
						squares[evnt.OrbSquare].HideOrb(evnt.OrbIndex);
					break;
					
				case AppEventType.UpgradeOrb2:
						squares[evnt.OrbSquare].HideOrb(evnt.OrbIndex);
					break;
				
				case AppEventType.UberUpgradeOrb:
						squares[evnt.OrbSquare].HideOrb(evnt.OrbIndex);
						AccSession.CurrentStatus.ubersCreated++;
						GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.CreateUberBall, 100.0, true);
					break;
				
				// The circle flashes for 0.5 s, then StopFlashingRow fades it and destroys it 0.2
				// s later.
				case AppEventType.CircleEffect:
					{
						Position pos = evnt.Position;
						
						Vector3 wPos = GetOrbPos(pos.line, pos.column) + 2.20f * Vector3.back;
						
						GameObject wObject = (GameObject)(GameObject.Instantiate(circleEffect));
						aFlashEffect cEffect = wObject.GetComponent<aFlashEffect>();
						cEffect.gameObject.SetActive(true);
						cEffect.transform.position = wPos;
						
						cEffect.StartFlashing();
						ObjectController.Default.CallBack(gameObject, "StopFlashingRow", cEffect, 0.5f);
					}
				break;
				
				case AppEventType.ComboFly:
					
					// Combos of 1 do not start the label flip.
					if (evnt.Info > 1) {
						combo = evnt.Info;
						
						comboTimer = flipDuration;
						comboPhase = 1;
					}
				break;
				
				// Each square view is asked to shake toward the effect point after flipDuration
				// (0.4 s). Orb shaking is scheduled to start at 0.5 s and stop at 1.7 s.
				case AppEventType.ElectricUberEffect:
					SoundController.Default.PlayClip(electricSurgeA);
					Vector3 physicalPosition = GetMultiplierPosition(evnt.Position.line, evnt.Position.column);
				
					foreach (SquareScript sq in squares) {
						ObjectController.Default.CallBack(sq.gameObject, "UberShake", physicalPosition, flipDuration);
						ObjectController.Default.CallBack(gameObject, "StartShakingOrbs", ShakeType.AllShake, 0.5f);
						ObjectController.Default.CallBack(gameObject, "StopShakingOrbs", 1.7f);
					}
						
				break;
				
				// Unlike the electric variant, this shakes every square at once, with no sound and
				// no delay.
				case AppEventType.UberEffect:
					Vector3 uberPosition = GetMultiplierPosition(evnt.Position.line, evnt.Position.column);

					foreach (SquareScript sq in squares)
						sq.UberShake(uberPosition);
				break;
				
				case AppEventType.NewUberBall:
					SoundController.Default.PlayClip(uberSoundA);
					break;
			}
		}
	}
	
	/// <summary>
	/// Called back 0.5 s after a circle effect starts. It fades the effect out, then destroys its
	/// object 0.2 s later.
	/// </summary>
	public void StopFlashingRow(aFlashEffect effect)
	{
		effect.StopFlashing(FadePhase.FadedOut);
		
		Destroy(effect.gameObject, 0.2f);
	}
	
	/// <summary>
	/// Shows the sprite of currentMultiplier. It is called at once on a drop and through a 1.0 s
	/// callback on a rise, so the menu changes as the flying multiplier lands.
	/// </summary>
	public void UpdateMultiplierMenu(int up) {
		multiplierMenu.SetSprite(currentMultiplier - 1); 
	}
	
	/// <summary>
	/// Updates the numbered turns left and the little bar
	/// </summary>
	private void UpdateTimer()
	{
		// timer
		if (tutorialMode) {
			// Tutorials hide the timer bar and the info button, and leave the turns label
			// unchanged.
			timerBar.gameObject.SetActive(false);
			infoButton.gameObject.SetActive(false);
		} else {
			timerBar.gameObject.SetActive(true);
			infoButton.gameObject.SetActive(true);

			// One turn left uses label entry 8. Any other count uses entry 9 with every "2"
			// replaced by the count, so 5 turns writes 5 in that place.
			int turnsLeft = game.TurnsLeftInt();
			if (turnsLeft == 1) {
				turnsLabel.text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 8);
			} else {
				turnsLabel.text = LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 9).Replace("2", turnsLeft.ToString());
			}
			
			timerBar.Timer = game.TurnsLeft();
		}
	}
	
	/// <summary>
	/// Reads only the first touch. Without a touch, the position stays at zero and neither flag is
	/// set, so only the continuous drag branches react.
	/// </summary>
	private void UpdateInput()
	{
		Vector3 physicalPosition = Vector3.zero;
		// get position
		bool touchBegin = false;
		bool touchEnd = false;
		if (Input.touchCount > 0) {
			touchBegin = (Input.touches[0].phase == TouchPhase.Began);
			touchEnd = (Input.touches[0].phase == TouchPhase.Ended);
			// Using the camera's negated z as depth projects the touch onto the world plane z = 0,
			// where the board lies.
			Vector3 screenPosition = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, -Camera.main.transform.position.z);
			physicalPosition = Camera.main.ScreenToWorldPoint(screenPosition);
		}
		
		// ugly, return and exit for super states
		if (CurrentTutorialPhase == TutorialPhase.ScrewInfo ||
		    CurrentTutorialPhase == TutorialPhase.BombInfo ||
		    CurrentTutorialPhase == TutorialPhase.DefuseInfo ||
		    CurrentTutorialPhase == TutorialPhase.DefuseTutorial)
		{
			return;
		}
		
		switch (currentPhase) {
			
			case TablePhase.WaitPhase:
				
			break;
				
			case TablePhase.OrbPick:
				// is it held ??
				if (touchEnd) {
					// check wich orb is touched
					int id = GetTouchedOrb(physicalPosition);
					
					// if an orb is touched
					if (id != nothingTouched) {
						// get the orb
						int line = id / 8;
						int column = id % 8;

						if (CurrentTutorialPhase == TutorialPhase.SpecialChangeBall2) {
							if (line == 4 && column == 5 && game.DidTapOrb(line, column)) {
								didTapSecondBlackSpecial = true;
								TutorialController.Default.RemoveOrbPointers();
								TutorialController.Default.NextSubPhase();
							
								SoundController.Default.PlayClip(orbUseSpecialA);
								return;
							}
						} else if (game.DidTapOrb(line, column)) {
							SoundController.Default.PlayClip(orbUseSpecialA);
							return;
						}
					}
				}
				
				// A touch that begins within 1 unit of the orb, measured in x and y only, picks it
				// up. Without a beginning touch the orb is put back on its slot every frame.
				if (touchBegin) {
					Vector3 v = physicalPosition - currentOrb.transform.position;
					float d = Mathf.Sqrt(Mathf.Pow(v.x, 2.0f) + Mathf.Pow(v.y, 2.0f));
					
					if (d < 1) {
						SetPhase(TablePhase.OrbMove);
						
						SoundController.Default.PlayClip(orbPickA);
					}
				} else {
					currentOrb.transform.position = orbSlotEffect.transform.position + 0.1f * Vector3.back;
				}
			break;
			
			case TablePhase.OrbMove:
				// is it placed or will return on its place
				if (touchEnd) {
					// check wich square is touched
					int id = GetTouchedOrb(physicalPosition);
					if (id != nothingTouched && game.GetOrb(id / 8, id % 8).IsEmpty) {
						
						if (CurrentTutorialPhase == TutorialPhase.PlaceFirstBall || CurrentTutorialPhase == TutorialPhase.SpecialBalls) {
							if (game.Turns == 0) {
								if (id / 8 != 1 || id % 8 != 1) {
									SetPhase(TablePhase.OrbPick);
									break;
								}
							}
						}
						if (CurrentTutorialPhase == TutorialPhase.PlaceSecondBall && game.Turns == 1) {
							if (id / 8 != 5 || id % 8 != 6) {
								SetPhase(TablePhase.OrbPick);
								break;
							}
						}
						if (CurrentTutorialPhase == TutorialPhase.PlaceThirdBall && game.Turns == 2) {
							if (id / 8 != 2 || id % 8 != 1) {
								SetPhase(TablePhase.OrbPick);
								break;
							}
						}
						
						// In the SpecialChangeBall2 step the orb cannot be placed, and it always
						// returns to its slot.
						if (CurrentTutorialPhase == TutorialPhase.SpecialChangeBall2) {
							SetPhase(TablePhase.OrbPick);
						} else if (game.PlaceOrb(id / 8, id % 8)) {
							// place it
							SetPhase(TablePhase.SquareSelect);
							ballsPlaced++;

							SoundController.Default.PlayClip(orbPutA);
							CheckTutorialPhase();
						} else {
							SetPhase(TablePhase.OrbPick);
						}
					} else {
						SetPhase(TablePhase.OrbPick);
					}
				} else {
					// While held, the orb follows the finger at z -2.5.
					currentOrb.transform.localPosition = new Vector3(physicalPosition.x,
					                                                 physicalPosition.y,
					                                                 -2.5f);
				}
				break;
			
			case TablePhase.SquareSelect:
				// is it a tap
				if (touchBegin) {
					int squareId = GetTouchedSquare(physicalPosition);
					selectedPos = new Position(squareId / 4, squareId % 4);
					if (squareId != nothingTouched && game.GetSquare(selectedPos) != null) {
						
						if (CurrentTutorialPhase == TutorialPhase.MoveFirstSquare) {
							if (selectedPos != new Position(2, 0)) {
								return;
							}
						}
						if (CurrentTutorialPhase == TutorialPhase.MoveSecondSquare) {
							if (selectedPos != new Position(3, 0)) {
								return;
							}
						}
						if (CurrentTutorialPhase == TutorialPhase.MoveThirdSquare) {
							if (selectedPos != new Position(1, 0)) {
								return;
							}
						}
						
						if (CurrentTutorialPhase == TutorialPhase.SpecialSquareSlide) {
							if (selectedPos != new Position(3, 1)) {
								return;
							}
						}
						// store selected square
						selectedSquare = game.GetSquareId(selectedPos.line, selectedPos.column);
						SetPhase(TablePhase.SquareMove);
						// store position
						squareTapPos = physicalPosition;
						squareTapOffset = physicalPosition - GetSquarePos(selectedPos.line, selectedPos.column);
					}
					
					// Every new touch clears the remembered valid slide, so a fallback never
					// carries over from an earlier drag.
					validSlidePos = null;
				}
				break;
			
			case TablePhase.SquareMove:
				{
                // In the tutorial's special steps, only the named special orb may be tapped. Any
                // other touch drops back to SquareSelect.
                int orbId = GetTouchedOrb(physicalPosition);
				
				if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall) {
					
					if (orbId / 8 == 1 && (orbId % 8) == 3) {
						if (game.DidTapOrb(orbId / 8, orbId % 8)) {
							didTapFirstWhiteSpecial = true;
							TutorialController.Default.RemoveOrbPointers();
							TutorialController.Default.NextSubPhase();
							SoundController.Default.PlayClip(orbUseSpecialA);
							return;
						}
					} else {
						SetPhase(TablePhase.SquareSelect);
						return;
					}

				} else if (CurrentTutorialPhase == TutorialPhase.SpecialChangeBall) {
					
					if (orbId / 8 == 4 && (orbId % 8) == 4) {
						if (game.DidTapOrb(orbId / 8, orbId % 8)) {
							didTapFirstBlackSpecial = true;
							TutorialController.Default.RemoveOrbPointers();
							TutorialController.Default.NextSubPhase();
							SoundController.Default.PlayClip(orbUseSpecialA);
							return;
						}
					} else {
						SetPhase(TablePhase.SquareSelect);
						return;
					}
				
				} else if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall2) {
					
					if (orbId / 8 == 4 && orbId % 8 == 3) {
						if (game.DidTapOrb(orbId / 8, orbId % 8)) {
							didTapSecondWhiteSpecial = true;
							TutorialController.Default.RemoveOrbPointers();
							TutorialController.Default.NextSubPhase();
							SoundController.Default.PlayClip(orbUseSpecialA);
							return;
						}
					} else {
						SetPhase(TablePhase.SquareSelect);
						return;
					}
				}
				
				// is it a tap
				if (touchEnd) {
					if (orbId != nothingTouched && game.DidTapOrb(orbId / 8, orbId % 8)) {
						SoundController.Default.PlayClip(orbUseSpecialA);
					} else {
						SetPhase(TablePhase.SquareSelect);
					}
				} else {
					// Moving more than 0.15 units from the first touch marks the model square
					// Selected and starts the slide.
					if (Vector3.Distance(squareTapPos, physicalPosition) > 0.15f) {
						// preventive save for tutorial case
						if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall) {
							break;
						}
						
						// and after that it required a change to the Selected state
						game.GetSquare(selectedPos).ChangeStateTo(Square.State.Selected);
						
						SetPhase(TablePhase.SquareSlide);
					}
				}
				}
				break;
			case TablePhase.SquareSlide:
				{
                int squareId = GetTouchedSquareEx(physicalPosition);
				
				// is it released
				if (touchEnd) {
					// always reset square to normal
					squareBlocked = false;
					game.GetSquare(selectedSquare).ChangeStateTo(Square.State.Normal);
					
					// A screwed square never moves. Its view plays the blocked stop and the
					// selection is cancelled.
					if (game.GetSquare(selectedSquare).IsScrewed) {
						squares[selectedSquare].ScrewBlockedMoveStop();
						SetPhase(TablePhase.SquareSelect);
						game.ClearMoves();
						break;
					}
					
					int line0 = selectedPos.line, column0 = selectedPos.column, line1 = line0, column1 = column0;
					
					// The target follows the dominant axis, rounded to the nearest whole square
					// from the square's centre. A finger 3.0 right and 0.5 up gives column +
					// (int)(3.0 / 2.4 + 0.5) = +1. Equal x and y offsets move nothing, which
					// cancels below.
					Vector3 v = physicalPosition - GetSquarePos(line0, column0);
					if (Mathf.Abs(v.x) > Mathf.Abs(v.y)) {
						if (v.x > 0.0f) {
							column1 += (int)(v.x / SquareSize + 0.5f);
						} else {
							column1 -= (int)(Mathf.Abs(v.x) / SquareSize + 0.5f);
						}
					} else if (Mathf.Abs(v.x) < Mathf.Abs(v.y)) {
						if (v.y > 0.0f) {
							line1 -= (int)(v.y / SquareSize + 0.5f);
						} else {
							line1 += (int)(Mathf.Abs(v.y) / SquareSize + 0.5f);
						}
					}

					// check if the result slide is valid : not the same position
					if (column0 == column1 && line0 == line1) {
						SetPhase(TablePhase.SquareSelect);
						game.ClearMoves();
						break;
					}
					
					// check if game allows the slide move
					int pushDistance = game.CanPush(line0, column0, line1, column1);
					if (pushDistance > 0) {
							// Tutorial slide steps accept only the scripted direction of the first
							// move: right for the second and third squares, up for the special
							// slide.
							if (CurrentTutorialPhase == TutorialPhase.MoveSecondSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								game.ClearMoves();
								break;
							}
						
							if (CurrentTutorialPhase == TutorialPhase.MoveThirdSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								game.ClearMoves();
								break;
							}

							if (CurrentTutorialPhase == TutorialPhase.SpecialSquareSlide &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Up)) {
								SetPhase(TablePhase.SquareSelect);
								game.ClearMoves();
								break;
							}

							// UpdateMove applies the pending moves to the model. Only on success
							// does the turn go back to placing an orb.
							if (game.UpdateMove()) { // update the model according to slides infos
							SetPhase(TablePhase.OrbPick);
							CheckTutorialPhase();
							SoundController.Default.PlayClip(squareSlideA);
						}
					} else if (pushDistance == 0) {
						validSlidePos = new Position(line0, column0);
						SetPhase(TablePhase.SquareSelect);
					} else if (validSlidePos != null && game.CanPush(line0, column0, validSlidePos.line, validSlidePos.column) > 0) {
							if (CurrentTutorialPhase == TutorialPhase.MoveSecondSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								game.ClearMoves();
								break;
							}

							if (CurrentTutorialPhase == TutorialPhase.MoveThirdSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								game.ClearMoves();
								break;
							}

							if (CurrentTutorialPhase == TutorialPhase.SpecialSquareSlide &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Up)) {
								SetPhase(TablePhase.SquareSelect);
								game.ClearMoves();
								break;
							}
						
						if (game.UpdateMove()) { // update the model according to slides infos
							validSlidePos = null;
							SetPhase(TablePhase.OrbPick);
							CheckTutorialPhase();
							SoundController.Default.PlayClip(squareSlideA);
						}
					} else {
						SetPhase(TablePhase.SquareSelect);
					}
					
					game.ClearMoves();
				} else {
					// not released
					// extended square test : the square can move outside the table
					if (squareId != nothingTouched) {
						int line0 = selectedPos.line, column0 = selectedPos.column, line1 = line0, column1 = column0;

						// Measured from the first touch rather than the square's centre.
						// Truncating and adding 1 makes any drag along the axis reach at least the
						// next cell: 0.3 right gives +1, and 2.5 right gives +2.
						Vector3 v = physicalPosition - squareTapPos;
						if (Mathf.Abs(v.x) > Mathf.Abs(v.y)) {
							if (v.x > 0) {
								column1 += (int)(v.x / SquareSize) + 1;
							} else {
								column1 -= (int)(Mathf.Abs(v.x) / SquareSize) + 1;
							}
						} else if (Mathf.Abs(v.x) < Mathf.Abs(v.y)) {
							if (v.y > 0) {
								line1 -= (int)(v.y / SquareSize) + 1;
							} else {
								line1 += (int)(Mathf.Abs(v.y) / SquareSize) + 1;
							}
						}
						
						// Position is built here with the column first, the reverse of the
						// line-first order used elsewhere in this method.
						Direction moveDirection = Direction.GetDirectionBetween(new Position(column0, line0), new Position(column1, line1));
						lastMoveDirection = moveDirection;
						
						// A screwed square shows a blocked nudge in the drag direction, and the
						// negative sound plays once per drag.
						if (game.GetSquare(selectedSquare).IsScrewed) {
							squares[selectedSquare].ScrewBlockedMove(moveDirection.GetValue());
							
							if (!squareBlocked) {
								SoundController.Default.PlayClip(negativeA);
								squareBlocked = true;
							}
							
							break;
						}

						// Targets beyond -1..5 commit the last valid cell if it can still be
						// pushed to, and otherwise cancel.
						if (column1 < -1 || column1 > 5 || line1 < -1 || line1 > 5) {
							if (validSlidePos != null && game.CanPush(selectedPos.line, selectedPos.column, validSlidePos.line, validSlidePos.column) > 0) {
							if (CurrentTutorialPhase == TutorialPhase.MoveSecondSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								break;
							}
								
							if (CurrentTutorialPhase == TutorialPhase.MoveThirdSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								break;
							}
								
								if (game.UpdateMove()) {
									SetPhase(TablePhase.OrbPick);
									CheckTutorialPhase();
									SoundController.Default.PlayClip(squareSlideA);
								}
							} else {
								validSlidePos = null;
								SetPhase(TablePhase.SquareSelect);
							}
							
							break;
						}
						
						int pushDistance = game.CanPush(line0, column0, line1, column1);
						if (pushDistance > 0) {
							// Each valid target becomes the fallback for a later invalid release.
							validSlidePos = new Position(line1, column1);

                            SquareMove[] moves = game.GetSquareMoves();
							
							// The offset along the move axis is the finger's distance past the
							// target cell, less the grab offset. Squares flagged endOfMove get no
							// offset, so only the others follow the finger.
							float offset;
							if (moves[0].direction.HasVerticalOrientation) {
								offset = physicalPosition.y - (TopLeftSquare.y - line1 * SquareSize) - squareTapOffset.y;
							} else {
								offset = physicalPosition.x - (TopLeftSquare.x + column1 * SquareSize) - squareTapOffset.x;
							}
							
							// The model reports up to four moved squares. Unused entries are null.
							for (int i = 0; i < 4; i++) {
								if (moves[i] != null) {
									if (moves[i].endOfMove) {
										squares[moves[i].squareId].Move(moves[i].direction, moves[i].distance, 0.0f);
									} else {
										squares[moves[i].squareId].Move(moves[i].direction, moves[i].distance, offset);
									}
								}
							}
							
						} else if (pushDistance == 0) {
							validSlidePos = new Position(line0, column0);
						}
					} else if (validSlidePos != null && game.CanPush(selectedPos.line, selectedPos.column, validSlidePos.line, validSlidePos.column) > 0) {
							if (CurrentTutorialPhase == TutorialPhase.MoveSecondSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								break;
							}
							
							if (CurrentTutorialPhase == TutorialPhase.MoveThirdSquare &&
								!game.GetSquareMoves()[0].direction.IsSameAs(Direction.Right)) {
								SetPhase(TablePhase.SquareSelect);
								break;
							}

						if (game.UpdateMove()) { // update the model according to slides infos
							SetPhase(TablePhase.OrbPick);
							CheckTutorialPhase();
							SoundController.Default.PlayClip(squareSlideA);
						}
					} else {
						validSlidePos = null;
						SetPhase(TablePhase.SquareSelect);
					}
				}
				}
				break;
				
			case TablePhase.RotationSelect:
				
				// The touch must begin on an orb inside a square. The tutorial steps accept only
				// the square at (2,2) or (1,2).
				if (touchBegin) {
					int orbId = GetTouchedOrb(physicalPosition);
					int squareId = GetTouchedSquare(physicalPosition);
					
					if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall) {
						if (squareId / 4 != 2 || squareId % 4 != 2) {
							break;
						}
					} else if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall2) {
						if (squareId / 4 != 1 || squareId % 4 != 2) {
							break;
						}
					}
					
					if (squareId != nothingTouched && orbId != nothingTouched) {
						rotatingSquare = game.GetSquareId(squareId / 4, squareId % 4);
						
						// Only a square with orbs and no screw can rotate. A screwed square plays
						// its blocked animation with the negative sound.
						if (game.HasOrbs(rotatingSquare) && !game.IsScrewed(rotatingSquare)) {
							rotationPos = physicalPosition;
							squares[rotatingSquare].StartRotating();
							SetPhase(TablePhase.RotationPerform);
						} else {
							if (game.IsScrewed(rotatingSquare)) {
								squares[rotatingSquare].ScrewBlockedRotation();
								SoundController.Default.PlayClip(negativeA);
							}
						}
					}
				}
				break;
				
				case TablePhase.RotationPerform:
					// On release, StopRotating gives the rotation to commit, and 0 returns to
					// selection. The tutorial steps pass their required value and accept only that
					// result, then advance the tutorial phase before committing.
					if (touchEnd) {
						int rotationMove;
						
						if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall) {
							rotationMove = squares[rotatingSquare].StopRotating(3, false);
							
							if (rotationMove != 3) {
								SetPhase(TablePhase.RotationSelect);
							} else {
								CurrentTutorialPhase = TutorialPhase.SpecialChangeBall;
								game.RotateSquare(rotatingSquare, rotationMove);
								BackPhase();
							}
						} else if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall2) {
							rotationMove = squares[rotatingSquare].StopRotating(1, false);
							
							if (rotationMove != 1) {
								SetPhase(TablePhase.RotationSelect);
							} else {
								CurrentTutorialPhase = TutorialPhase.SpecialSquareSlide;
								game.RotateSquare(rotatingSquare, rotationMove);
								BackPhase();
							}
						} else {
							rotationMove = squares[rotatingSquare].StopRotating();
							
							if (rotationMove == 0) {
								SetPhase(TablePhase.RotationSelect);
							} else {
								SoundController.Default.PlayClip(squareRotateA);
								game.RotateSquare(rotatingSquare, rotationMove);
								BackPhase();
							}
						}
					} else {
						Vector3 squareCenter = GetSquarePos(game.GetSquare(rotatingSquare).position.line, game.GetSquare(rotatingSquare).position.column);
						// Flattening z keeps both vectors in the board plane.
						squareCenter.z = 0.0f;
						Vector3 v0 = rotationPos - squareCenter;
						Vector3 v1 = physicalPosition - squareCenter;
						// The angle is unsigned, so its sign comes from which side of the start
						// vector the finger lies on. Start (1,0) and current (0,1) give 90°; the
						// normal is (0,-1,0) and the dot product is -1, so the square turns -90°.
						float deltaAngle = Vector3.Angle(v0, v1);
						Vector3 normal = Vector3.Cross(Vector3.back, v0);
						squares[rotatingSquare].Rotate(deltaAngle * ((Vector3.Dot(v1, normal) > 0.0f) ? 1.0f : -1.0f));
					}
					
					break;
					
				case TablePhase.OrbChangeSelect:
					// The tutorial steps accept only the orb at (4,3) or (4,6), and they advance
					// the tutorial phase before the change is attempted.
					if (touchEnd) {
						// check wich orb is touched
						int orbId = GetTouchedOrb(physicalPosition);
						
						if (CurrentTutorialPhase == TutorialPhase.SpecialChangeBall) {
							if (orbId == nothingTouched || orbId / 8 != 4 || orbId % 8 != 3) {
								return;
							} else {
								SoundController.Default.PlayClip(orbChangeA);
								CurrentTutorialPhase = TutorialPhase.SpecialRotateBall2;
							}
						} else if (CurrentTutorialPhase == TutorialPhase.SpecialChangeBall2) {
							if (orbId == nothingTouched || orbId / 8 != 4 || orbId % 8 != 6) {
								return;
							} else {
								SoundController.Default.PlayClip(orbChangeA);
								CurrentTutorialPhase = TutorialPhase.TriggerExplode;
							}
						}
						
						if (orbId != nothingTouched) {
							// An empty cell (Type None) only plays the negative sound. A refused
							// change also raises the one-time ChangeSpecial tutorial.
							if (game.GetOrb(orbId / 8, orbId % 8).Type == OrbType.None) {
								SoundController.Default.PlayClip(negativeA);
							} else if (game.ChangeOrbColor(orbId / 8, orbId % 8)) {
								Vector3 wPos = GetOrbPos(orbId / 8, orbId % 8) + 2.20f * Vector3.back;
								EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, game.GetOrb(orbId / 8, orbId % 8).Type, wPos);
								SoundController.Default.PlayClip(orbChangeA);
								
								// After a successful change the shaking stops, and BackPhase
								// returns to whichever input phase the model needs.
								StopShakingOrbs();
								BackPhase();
							} else {
								DidTryToChangeSpecial();
								SoundController.Default.PlayClip(negativeA);
							}
						}
					}
					
					break;
					
				case TablePhase.OrbUnscrewSelect:
					if (touchBegin) {
						selectingOrb = true;
					}
					
					if (touchEnd && selectingOrb) {
						// check wich orb is touched
						int orbId = GetTouchedOrb(physicalPosition);
						
						if (orbId != nothingTouched) {
							// A failed unscrew keeps this phase, so the player can try another
							// orb. Orb shaking stops only on success.
							if (game.Unscrew(orbId / 8, orbId % 8)) {
								Vector3 wPos = GetOrbPos(orbId / 8, orbId % 8) + 2.20f * Vector3.back;
								EffectController.Default.CreateEffect(EffectController.EffectTypes.ScrewExplosion, game.GetOrb(orbId / 8, orbId % 8).Type, wPos);
								SoundController.Default.PlayClip(unscrewA);
								
								StopShakingOrbs();
								BackPhase();
							}
						}
					}
					
					break;
					
				case TablePhase.OrbDefuseSelect:
					if (touchBegin) {
						selectingOrb = true;
					}
					
					if (touchEnd && selectingOrb) {
						// check wich orb is touched
						int orbId = GetTouchedOrb(physicalPosition);
						
						if (orbId != nothingTouched) {
							// Works like unscrew. The defuse stays selectable until a Defuse call
							// succeeds.
							if (game.Defuse(orbId / 8, orbId % 8)) {
								Vector3 wPos = GetOrbPos(orbId / 8, orbId % 8) + 2.20f * Vector3.back;
								EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, game.GetOrb(orbId / 8, orbId % 8).Type, wPos);
								SoundController.Default.PlayClip(defuseA);
								
								StopShakingOrbs();
								BackPhase();
							}
						}
					}
					
					break;
		}
	}
	
	private void EmitParticles()
	{
		// Black orbs get the purple particle material, and every other type gets the yellow one.
		if (game.currentOrb.Type == OrbType.Black) {
			orbParticles.renderer.material = purple_material;
		} else {
			orbParticles.renderer.material = yellow_material;
		}
		
		orbParticles.Play();
	}
	
	private void StartShakingOrbs(ShakeType shakeType)
	{
		// Tutorial steps shake one scripted square only. Both change steps use their own tutorial
		// shake types instead of the requested one.
		if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall) {
			squares[game.GetSquareId(2, 2)].SetShakeType(shakeType);
		} else if (CurrentTutorialPhase == TutorialPhase.SpecialRotateBall2) {
			squares[game.GetSquareId(1, 2)].SetShakeType(shakeType);
		} else if (CurrentTutorialPhase == TutorialPhase.SpecialChangeBall) {
			squares[game.GetSquareId(2, 1)].SetShakeType(ShakeType.TutorialChangeShake1);
		} else if (CurrentTutorialPhase == TutorialPhase.SpecialChangeBall2) {
			squares[game.GetSquareId(2, 3)].SetShakeType(ShakeType.TutorialChangeShake2);
		} else {
			for (int i = 0; i < Table.MaxSquares; ++i) {
				squares[i].SetShakeType(shakeType);
			}
		}
	}
	
	public void StopShakingOrbs()
	{
		for (int i = 0; i < Table.MaxSquares; ++i) {
			squares[i].SetShakeType(ShakeType.None);
		}
	}

	public void StopFlashingSquares(bool all)
	{
		for (int i = 0; i < Table.MaxSquares; ++i) {
			squares[i].StopFlashing(all);
		}
	}
	
	/// <summary>
	/// Cleanup run by SetPhase for the phase being left.
	/// </summary>
	private void EndPhase(TablePhase phase)
	{
		switch (phase) {
			case TablePhase.OrbDefuseSelect:
				shouldBlinkBoost = false;
				break;
				
			case TablePhase.OrbUnscrewSelect:
				shouldBlinkBoost = false;
				break;
		}
	}
    
    public bool IsEnding
    {
        get
        {
            return this.currentPhase == TablePhase.EndPhase;
        }
    }

	private void SetPhase(TablePhase phase)
	{
		// EndPhase runs first and currentPhase is assigned last, so the cases below still see the
		// old phase in currentPhase, as SquareSelect does when checking for OrbMove. Phases
		// without a case only change currentPhase.
		Tool.Log("TableScript - SetPhase: " + phase);
		
		EndPhase(currentPhase);
		
		switch (phase) {
			case TablePhase.NoPhase:
				for (int i = 0; i < Table.MaxSquares; ++i) {
					squares[i].RemoveFrame();
				}
				
				orbParticles.Stop();
				orbParticles.transform.parent = null;
				currentOrb.Deactivate();
				
				orbSlotEffect.StopFlashing(FadePhase.FadedOut);
				
				clockTick.Stop();
				powerSquareSound.Stop();
				endingSound.Stop();
				
				orbHoldSound.Stop();
				break;
			
			case TablePhase.OrbPick:
				quitButton.Enable();
				
				orbSlotSquare.gameObject.SetActive(false);
				
				StopFlashingSquares(false);
				
				orbHoldSound.FadeOut();
				
				orbParticles.Stop();
				
				// In these tutorial steps the orb is not put back on its slot or reactivated.
				if (CurrentTutorialPhase != TutorialPhase.SpecialSquareSlide &&
					CurrentTutorialPhase != TutorialPhase.SpecialChangeBall2 &&
					CurrentTutorialPhase != TutorialPhase.TriggerExplode)
				{
					currentOrb.transform.localPosition = orbSlotEffect.transform.position + 0.1f * Vector3.back;
					orbParticles.transform.parent = currentOrb.transform;
					orbParticles.transform.localPosition = 0.1f * Vector3.back;
				
					currentOrb.Activate();
				
					orbSlotEffect.StartFlashing();
				}
				
				// The screw and bomb infos each appear once. If the orb has both, the bomb info is
				// set last and wins.
				if (game.currentOrb.IsScrewed && !TutorialController.Done(TutorialTypes.ScrewTutorial)) {
					CurrentTutorialPhase = TutorialPhase.ScrewInfo;
					TutorialController.SetTutorial(TutorialTypes.ScrewTutorial, true);
				}
				
				if (game.currentOrb.HasBomb && !TutorialController.Done(TutorialTypes.BombTutorial)) {
					CurrentTutorialPhase = TutorialPhase.BombInfo;
					TutorialController.SetTutorial(TutorialTypes.BombTutorial, true);
				}
				break;
			
			case TablePhase.OrbMove:
				EmitParticles();
				
				orbSlotEffect.StopFlashing(FadePhase.FadedOut);
				quitButton.Disable();
				
				orbHoldSound.FadeIn();
				break;
			
			case TablePhase.SquareSelect:
				quitButton.Enable();
				orbParticles.transform.parent = null;
				currentOrb.Deactivate();
				orbParticles.Stop();
				orbSlotEffect.StopFlashing(FadePhase.FadedOut);
				
				if (currentPhase == TablePhase.OrbMove) {
					orbHoldSound.FadeOut();
				}
				
				// Squares flash as a hint in Go mode, and in tutorial 1 after turn 2.
				if (game.gameMode == GameMode.Go || 
					(game.gameMode == GameMode.ClassicTutorial1 && game.Turns > 2)) 
				{
					for (int i = 0; i < Table.MaxSquares; ++i) {
						squares[i].StartFlashing(false);
					}
				}
				
				orbSlotSquare.gameObject.SetActive(true);
				break;
			
			case TablePhase.SquareSlide:
				StopFlashingSquares(false);
				if (tutorialMode) {
					// In tutorial mode every slide start counts here. CheckTutorial1Phase resets
					// the count at turn 3 and switches to the "more rows" hints once it passes 5.
					turnsSinceLastRow++;
				}
				break;
				
			case TablePhase.RotationSelect:
				orbSlotEffect.StopFlashing(FadePhase.FadedOut);
				
				StopFlashingSquares(true);
				StartShakingOrbs(ShakeType.OrbRotateShake);
				
				orbSlotSquare.gameObject.SetActive(false);
				break;
			
			case TablePhase.RotationPerform:
				StopShakingOrbs();
				break;

			case TablePhase.EndPhase:
				for (int i = 0; i < Table.MaxSquares; ++i) {
					squares[i].RemoveFrame();
				}
				
				orbParticles.Stop();
				orbParticles.transform.parent = null;
				currentOrb.Deactivate();
				orbSlotSquare.gameObject.SetActive(false);
				
				clockTick.FadeOut();
				powerSquareSound.Stop();
				endingSound.Stop();
				
				orbHoldSound.Stop();
				break;
			
			case TablePhase.OrbChangeSelect:
				orbSlotEffect.StopFlashing(FadePhase.FadedOut);
				
				StopFlashingSquares(true);
				
				StartShakingOrbs(ShakeType.OrbChangeShake);
				break;
				
			case TablePhase.OrbUnscrewSelect:
				orbSlotEffect.StopFlashing(FadePhase.FadedOut);
				
				StopFlashingSquares(true);
				
				StartShakingOrbs(ShakeType.UnscrewShake);
				selectingOrb = false;
				break;
				
			case TablePhase.OrbDefuseSelect:
				orbSlotEffect.StopFlashing(FadePhase.FadedOut);
				
				StopFlashingSquares(true);
				
				StartShakingOrbs(ShakeType.DefuseShake);
				selectingOrb = false;
				break;
		}
		
		currentPhase = phase;
	}
	
	private void BackPhase()
	{
		// Returns to the input phase that matches the model's phase after a special action, then
		// updates the tutorial step.
		if (game.phase == GameSession.Phase.PlaceOrb) {
			SetPhase(TablePhase.OrbPick);
		} else {
			SetPhase(TablePhase.SquareSelect);
		}
		
		CheckTutorialPhase();
	}

	private void TapPause()
	{
        // Pausing is refused once the game is over or while an info overlay is up.
        if (this.game.IsOver || 
            this.CurrentTutorialPhase == TutorialPhase.BombInfo ||
		    this.CurrentTutorialPhase == TutorialPhase.ScrewInfo ||
		    this.CurrentTutorialPhase == TutorialPhase.DefuseTutorial ||
		    this.CurrentTutorialPhase == TutorialPhase.DefuseInfo)
        {
            return;
        }

		this.isPaused = true;
		AppController.Default.Pause(true, this.firstGame || this.tutorialMode);
		
		powerSquareSound.FadeOut();
		endingSound.FadeOut();
		clockTick.FadeOut();
		
		aRevMobController.HideBanner();
	}
	
	public void TapResume()
	{
		isPaused = false;
		powerSquareSound.FadeIn();
		endingSound.FadeIn();
		clockTick.FadeIn();
		
		aRevMobController.ShowBanner(null);
	}
	
	public void TapQuitGame()
	{
		// During the tutorials or the first game, quitting ends the tutorial flow instead of
		// recording a quit.
		if (tutorialMode || firstGame) {
			AppController.Default.DidEndTutorial();
		} else {
			isPaused = false;
			SetPhase(TablePhase.EndPhase);
			AppController.Default.EndGame(EndType.Quit, false);
		}
	}

	private void EndGame(bool fromPause, bool bombDelay)
	{
		aRevMobController.HideBanner();
		
		if (currentPhase == TablePhase.EndPhase)
			return;
		
		// For a bomb ending, the explosions are scheduled before the phase changes, using the
		// longest delay the model reports.
		if (bombDelay) {
			ExplodeBombs(game.GetHighestDelay());
		}
		
		SetPhase(TablePhase.EndPhase);
		
		game.FinishGame(fromPause, bombDelay);
	}
	
	private void ExplodeBombs(float delay)
	{
		// Effects are scheduled relative to the given delay. The main blast comes at delay + 1.0
		// s, four jittered blasts (±0.5 in x and y, a further 2 along negative z) at +1.1 to +1.4
		// s, and the bomb is removed from the model at +1.1 s. With a delay of 2 these land at
		// 3.0, 3.1 to 3.4 and 3.1 s.
		Position pos = game.GetBombPos();
		if (pos == null) {
			Debug.LogWarning("TableScript - ExplodeBombs : Unable to find the exploding bomb.");
			return;
		}
		
		ObjectController.Default.CallBack(gameObject, "RemoveBomb", pos, delay + 1.1f);

		Vector3 wPos = GetOrbPos(pos.line, pos.column) + 2.0f * Vector3.back;

		ObjectController.Default.CallBack(gameObject, "BombExplosion", wPos, delay + 1.0f);

		for (int i = 0; i < 4; ++i) {
			ObjectController.Default.CallBack(gameObject, "BombExplosion", wPos + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), -2.0f), delay + 1.0f + 0.1f * (i + 1));
		}
	}

	private void RemoveBomb(Position pos)
	{
		game.RemoveBomb(pos);
	}

	private void BombExplosion(Vector3 pos)
	{
		EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, pos);
		SoundController.Default.PlayClip(bombExplodeA);
	}

	private void SaveDebugInfo()
	{
		PlayerPrefs.SetFloat("row5", timeBonusPerRow[0]);
		PlayerPrefs.SetFloat("row6", timeBonusPerRow[1]);
		PlayerPrefs.SetFloat("row7", timeBonusPerRow[2]);
		PlayerPrefs.SetFloat("row8", timeBonusPerRow[3]);
		PlayerPrefs.SetFloat("marble", timeBonusPerOrb);
	}

	private void LoadDebugInfo()
	{
		// Missing keys fall back to 3, 4, 5 and 6 per row and 3 per marble.
		timeBonusPerRow[0] = PlayerPrefs.HasKey("row5") ? PlayerPrefs.GetFloat("row5") : 3.0f;
		timeBonusPerRow[1] = PlayerPrefs.HasKey("row6") ? PlayerPrefs.GetFloat("row6") : 4.0f;
		timeBonusPerRow[2] = PlayerPrefs.HasKey("row7") ? PlayerPrefs.GetFloat("row7") : 5.0f;
		timeBonusPerRow[3] = PlayerPrefs.HasKey("row8") ? PlayerPrefs.GetFloat("row8") : 6.0f;
		timeBonusPerOrb = PlayerPrefs.HasKey("marble") ? PlayerPrefs.GetFloat("marble") : 3.0f;
	}

	private void GameOverPhase()
	{
		// The game-over sound plays at once, and the end screen follows 0.5 s later through
		// FinishGame.
		SetPhase(TablePhase.EndPhase);
		
		CurrentTutorialPhase = TutorialPhase.None;
		
		SoundController.Default.PlayClip(gameOverSound);
		ObjectController.Default.CallBack(gameObject, "FinishGame", 0.5f);
	}
	
	public int GetScore()
	{
		return game.Score;
	}
	
	private void FinishGame()
	{
		endScript.Reset();
		
		// If any slot holds boost value 5, the final score gains a tenth with integer division.
		// For example, 1234 becomes 1234 + 123 = 1357.
		bool extraScore = false;
		for (int i = 0; i < currentBoosts.Length; ++i) {
			if (currentBoosts[i] == 5) {
				extraScore = true;
			}
		}

		int score = extraScore ? game.Score + game.Score / 10 : game.Score;

		endScript.SetScore(score, ballsPlaced, rowsMade);
		AppController.Default.FinishGame(score);
		// firstGame is passed before it is cleared, so only the game started by the tutorial chain
		// counts as the first.
		AppController.Default.EndGame(game.GetEndType(), firstGame);
		firstGame = false;
	}

	public void ShowEndInfo()
	{
		endScript.Show();
	}
	

	public void Clear()
	{
		// Hides every view and stops the looped sounds, but leaves the session as it is. The next
		// Show resets it.
		for (int i = 0; i < Table.MaxSquares; ++i) {
			squares[i].Hide();
		}
		
		table.Hide(true);
		interfaces[0].Hide();
		
		orbParticles.transform.parent = null;
		currentOrb.Deactivate();
		CurrentTutorialPhase = TutorialPhase.None;
		
		orbHoldSound.FadeOut();
		powerSquareSound.FadeOut();
		endingSound.FadeOut();
		clockTick.FadeOut();
		
		StopShakingOrbs();
	}

	private void CheckTutorial1Phase()
	{
		// Turns 0 to 3 follow a fixed script. After that, row milestones 5, 6 and 7 congratulate
		// once each, and past the congratulation on 7 (or past 7 rows) the tutorial ends. A
		// congrats step depends on whether an orb is being placed.
		if (game.Turns == 0 && game.phase == GameSession.Phase.PlaceOrb) {
			CurrentTutorialPhase = TutorialPhase.PlaceFirstBall;
		} else if (game.Turns == 0 && game.phase == GameSession.Phase.SlideSquare) {
			CurrentTutorialPhase = TutorialPhase.MoveFirstSquare;
		} else if (game.Turns == 1 && game.phase == GameSession.Phase.PlaceOrb) {
			CurrentTutorialPhase = TutorialPhase.PlaceSecondBall;
		} else if (game.Turns == 1 && game.phase == GameSession.Phase.SlideSquare) {
			CurrentTutorialPhase = TutorialPhase.MoveSecondSquare;
		} else if (game.Turns == 2 && game.phase == GameSession.Phase.PlaceOrb) {
			CurrentTutorialPhase = TutorialPhase.PlaceThirdBall;
		} else if (game.Turns == 2 && game.phase == GameSession.Phase.SlideSquare) {
			CurrentTutorialPhase = TutorialPhase.MoveThirdSquare;
		} else if (game.Turns == 3 && game.phase == GameSession.Phase.PlaceOrb) {
			CurrentTutorialPhase = TutorialPhase.MoreRows;
			turnsSinceLastRow = 0;
		} else if (game.Rows > 7 || (game.Rows == 7 && thirdRow)) {
			CurrentTutorialPhase = TutorialPhase.TriggerExplode;
		} else if (game.Rows == 5 && !firstRow) {
			CurrentTutorialPhase = (Phase == TablePhase.OrbPick) ?
				TutorialPhase.CongratsFirstRow1 :
					TutorialPhase.CongratsFirstRow2;
			firstRow = true;
		} else if (game.Rows == 6 && !secondRow) {
			CurrentTutorialPhase = (Phase == TablePhase.OrbPick) ?
				TutorialPhase.CongratsSecondRow1 :
					TutorialPhase.CongratsSecondRow2;
			secondRow = true;
		} else if (game.Rows == 7 && !thirdRow) {
			CurrentTutorialPhase = (Phase == TablePhase.OrbPick) ?
				TutorialPhase.CongratsThirdRow1 :
					TutorialPhase.CongratsThirdRow2;
					thirdRow = true;
		} else if (game.phase == GameSession.Phase.PlaceOrb) {
			// More than 5 counted slides since turn 3 switch the hints to the "more rows"
			// variants. For example, 6 slides give MoreRowsWithOrb while placing.
			if (turnsSinceLastRow > 5) {
				CurrentTutorialPhase = TutorialPhase.MoreRowsWithOrb;
			} else {
				CurrentTutorialPhase = TutorialPhase.PlaceBall;
			}
		} else if (game.phase == GameSession.Phase.SlideSquare) {
			if (turnsSinceLastRow > 5) {
				CurrentTutorialPhase = TutorialPhase.MoreRowsWithSquare;
			} else {
				CurrentTutorialPhase = TutorialPhase.MoveSquare;
			}
		}
	}
	
	// TUTORIAL 2 PHASES
	private void CheckTutorial2Phase()
	{
		// Turn 0 sliding walks through the special-orb steps, choosing the first one not yet done.
		// At turn 1, placing either asks for the second colour change or triggers the explosion,
		// and Update turns that into a finished game.
		if (game.Turns == 0 && game.phase == GameSession.Phase.PlaceOrb) {
			CurrentTutorialPhase = TutorialPhase.SpecialBalls;
		} else if (game.Turns == 0 && game.phase == GameSession.Phase.SlideSquare) {
			if (!didTapFirstWhiteSpecial) {
				CurrentTutorialPhase = TutorialPhase.SpecialRotateBall;
			} else if (!didTapFirstBlackSpecial) {
				CurrentTutorialPhase = TutorialPhase.SpecialChangeBall;
			} else if (!didTapSecondWhiteSpecial) {
				CurrentTutorialPhase = TutorialPhase.SpecialRotateBall2;
			} else {
				CurrentTutorialPhase = TutorialPhase.SpecialSquareSlide;
			}
		} else if (game.Turns == 1 && game.phase == GameSession.Phase.PlaceOrb) {
			if (!didTapSecondBlackSpecial) {
				CurrentTutorialPhase = TutorialPhase.SpecialChangeBall2;
			} else {
				CurrentTutorialPhase = TutorialPhase.TriggerExplode;
			}
		}
	}
	
	private void CheckTutorialPhase()
	{
		// Outside the tutorials, the phase is cleared unless an info overlay is showing.
		if (game.gameMode == GameMode.ClassicTutorial1) {
			CheckTutorial1Phase();
		} else if (game.gameMode == GameMode.ClassicTutorial2) {
			CheckTutorial2Phase();
		} else {
			if (CurrentTutorialPhase != TutorialPhase.BombInfo &&
				CurrentTutorialPhase != TutorialPhase.ScrewInfo &&
				CurrentTutorialPhase != TutorialPhase.DefuseTutorial &&
				CurrentTutorialPhase != TutorialPhase.DefuseInfo)
			{
				CurrentTutorialPhase = TutorialPhase.None;
			}
		}
	}
	
	public void DidBlockSquare()
	{
		// Shown once, then recorded as done in TutorialController.
		if (!TutorialController.Done(TutorialTypes.BlockedSquareTutorial)) {
			TutorialController.SetTutorial(TutorialTypes.BlockedSquareTutorial, true);
			CurrentTutorialPhase = TutorialPhase.BlockedSquare;
		}
	}
	
	private void DidTryToChangeSpecial()
	{
		if (!TutorialController.Done(TutorialTypes.ChangeSpecialTutorial)) {
			TutorialController.SetTutorial(TutorialTypes.ChangeSpecialTutorial, true);
			CurrentTutorialPhase = TutorialPhase.ChangeSpecial;
		}
	}
	
	/// <summary>
	/// Displays appropriate messages
	/// </summary>
	public void DidCloseTutorialMessage()
	{
		// Chains the tutorials. The first message starts tutorial 1 after 0.5 s, the middle
		// message clears the board and starts tutorial 2 after 0.5 s, and the end message marks
		// both tutorials done and starts the first Go game after 1.0 s.
		if (CurrentTutorialPhase == TutorialPhase.TutorialMessage) {
			OverlayScript.Default.Hide();
			ObjectController.Default.CallBack(gameObject, "DelayedShow", GameMode.ClassicTutorial1, 0.5f);
		} else if (CurrentTutorialPhase == TutorialPhase.TutorialMidMessage) {
			OverlayScript.Default.Hide();
			Clear();
			ObjectController.Default.CallBack(gameObject, "DelayedShow", GameMode.ClassicTutorial2, 0.5f);
		} else if (CurrentTutorialPhase == TutorialPhase.TutorialEndMessage) {
			Clear();

			TutorialController.SetTutorial(TutorialTypes.GameTutorial, true);
			TutorialController.SetTutorial(TutorialTypes.FirstGame, true);
			firstGame = true;
			
			OverlayScript.Default.Hide();
			
			ObjectController.Default.CallBack(gameObject, "DelayedShow", GameMode.Go, 1.0f);
		}
	}
	
	public void DelayedHide()
	{
		OverlayScript.Default.Hide();
	}
	
	public void DelayedShow(GameMode tutorialType)
	{
		// Passes false for check so the introduction message is skipped and the board is built.
		Show(tutorialType, null, false);
		CheckTutorialPhase();
	}
	
	public void DelayedFinish()
	{
		AppController.Default.DidEndTutorial();
	}
	
	public bool IsInTutorialMode
	{
		get { return tutorialMode; }
	}
	
	public void TapInfoContinue()
	{
		CurrentTutorialPhase = TutorialPhase.None;
	}
	
	public bool HasRewind()
	{
		// The first slot holding Rewind decides the result. A counter that is still set is
		// consumed by removing its sprite and returns true. A spent slot, or no Rewind slot at
		// all, returns false.
		for (int i = 0; i < 6; ++i) {
			if (currentBoosts[i] == (int)Boost.Rewind) {
				if (boostCounters[i].Index >= 0) {
					boostCounters[i].RemoveSprite();
					return true;
				} else {
					return false;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// A boost slot acts for the boost it holds: Rewind undoes the last move; Unscrew and Bomb Defuse, with their
	/// use left and a screw or a bomb on the board, let the player pick the ball while a move is being chosen.
	/// The other boosts act through GameSession.HasBoost.
	/// </summary>
	private void TapBoost(int slot)
	{
		// Rewind works in any phase. Unscrew and defuse need the player to be choosing an orb or a
		// square, a use left, and a screw or bomb on the board.
		if (currentBoosts[slot] == (int)Boost.Rewind) {
			if (HasRewind()) StartRewindingGame();
			return;
		}
		if (currentPhase != TablePhase.OrbPick && currentPhase != TablePhase.SquareSelect) {
			return;
		}
		if (currentBoosts[slot] == (int)Boost.Unscrew && unscrewsLeft > 0 && game.HasScrews) {
			unscrewsLeft--;
			boostCounters[slot].RemoveSprite();
			SetPhase(TablePhase.OrbUnscrewSelect);
		} else if (currentBoosts[slot] == (int)Boost.BombDefuse && defusesLeft > 0 && game.HasBomb) {
			defusesLeft--;
			boostCounters[slot].RemoveSprite();
			SetPhase(TablePhase.OrbDefuseSelect);
		}
	}
	
	public void PlayPopOrb()
	{
		// Five pops in a row raise the pitch to 1.15, until Update resets it.
		popOrbPitch += 0.03f;
		SoundController.Default.PlayClip(popOrbSound, 1.0f, popOrbPitch);
	}
	
	public void PlayPopSquare()
	{
		popSquarePitch += 0.03f;
		SoundController.Default.PlayClip(popSquareSound, 1.0f, popSquarePitch);
	}

	public bool IsPickingOrb
	{ 
		get { return currentPhase == TablePhase.OrbPick; }
	}

	public bool IsHoldingOrb
	{
		get { return currentPhase == TablePhase.OrbMove; }
	}
	
	public bool IsSelectingChangeOrb
	{
		get { return currentPhase == TablePhase.OrbChangeSelect; }
	}
	
	public bool IsSelectingRotationSquare
	{
		get { return currentPhase == TablePhase.RotationSelect; }
	}
	
	public bool FirstGame
	{
		get { return firstGame; }
	}

	public Direction LastMoveDirection
	{
		get { return lastMoveDirection; }
	}
	
	private void AutoMoveSquare()
	{
		// Commits the pending move the same way a successful slide release does.
		game.UpdateMove();
		SetPhase(TablePhase.OrbPick);
		CheckTutorialPhase();
		SoundController.Default.PlayClip(squareSlideA);
	} 
	
	#region IsButtonDelegate implementation
	
	public void DidPressButton(int index) {}
	
	public void DidReleaseButton(int index)
	{
		switch (index) {
			// Buttons 7 and 8 both pause. Button 9 closes an info overlay. Buttons 10 to 15 are the boost slots.
			case 7:
				TapPause();
			break;
				
			case 8:
				TapPause();
			break;
				
			case 9:
				TapInfoContinue();
			break;
				
			case 10: case 11: case 12: case 13: case 14: case 15:
				// Buttons 10 to 15 map to slots 0 to 5, so button 12 taps slot 2.
				TapBoost(index - 10);
			break;
		}
	}
	
	#endregion
}
