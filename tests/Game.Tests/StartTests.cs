/*
 * Plays the game from its start scenes through typed input commands and checks what each scene
 * shows and saves. The constructor resets everything with Fresh.Start, and each test builds its
 * own state on top of that reset. Some tests seed saved records or server data first, then drive
 * menus with Do and check them with Shows. The private helpers play real turns: they choose cells
 * on the 8-by-8 ball grid and the 4-by-4 square grid, and they read the live GameSession through
 * reflection so they can follow its phase.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using BlastBall;
using UnityEngine;
using Xunit;
using static Game.Tests.Fresh;

namespace Game.Tests
{
	/// <summary>
	/// The jobs of the game played from the start: the scenes it builds, driven by its typed commands.
	/// </summary>
	public class StartTests
	{
		/// <summary>
		/// xUnit creates a new instance for every test, so this reset runs before each one.
		/// </summary>
		public StartTests()
		{
			Fresh.Start();
		}

		/// <summary>The local account's record as the game saves it after three days in a row, the last yesterday.</summary>
		static void PlayedYesterdayOnTheThirdDayInARow()
		{
			// The date is built from the clock, so the saved last day stays "yesterday" whenever
			// the tests run.
			System.DateTime day = System.DateTime.Now.AddDays(-1);
			PlayerPrefs.SetString("l22", "Local Player={1;0;0;{" + day.Year + "," + day.Month + "," + day.Day + ",2};{0,0,0,0,0}}={0;0;0;{2014,1,1,0};{0,0,0,0,0}}");
		}

		static void StartGame(string playButton)
		{
			// The fixed waits leave time for the overlay and the board to appear, because commands
			// sent before that would reach nothing.
			Do("tap " + playButton, "wait 2", "tap OverlayOk", "wait 6");
			SkipInfo();
		}

		/// <summary>A screw's or bomb's first appearance holds the board until its info is read.</summary>
		static void SkipInfo()
		{
			// Only these two phases are dismissed, so at any other point in the tutorial the call
			// does nothing.
			TutorialPhase info = TutorialController.Default.GetCurrentPhase();
			if (info == TutorialPhase.ScrewInfo || info == TutorialPhase.BombInfo)
				Do("wait 1.5", "tap TutorialInfoContinue", "wait 0.5");
		}

		static GameSession Game
		{
			// The session is kept in a private instance field of TableScript, so it is read
			// through reflection each time, always from the current TableScript.Default.
			get { return (GameSession)typeof(TableScript).GetField("game", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TableScript.Default); }
		}

		static string At(Vector3 world)
		{
			// The position is converted to screen pixels, which are the units the "up", "down" and
			// "move" commands take. The invariant culture keeps the decimal point as "." on any
			// machine.
			Vector3 p = Camera.main.WorldToScreenPoint(world);
			return p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The longest line of balls matching type that a ball of that type at line, column would make.</summary>
		static int Run(GameSession game, int line, int column, OrbType type)
		{
			int longest = 0;
			// These are the four axes a line can run along: across (0,1), down (1,0), and the two
			// diagonals (1,1) and (1,-1).
			int[] dl = { 0, 1, 1, 1 }, dc = { 1, 0, 1, -1 };
			for (int k = 0; k < 4; k++) {
				// The count starts at 1 for the ball being tested, and the cell itself is never
				// read, so an empty cell can be scored.
				int n = 1;
				// Each axis is walked in both directions until GetOrb returns null or a ball that
				// does not match. For example, two matches on one side and one on the other give n
				// = 4.
				for (int side = -1; side <= 1; side += 2)
					for (int i = 1; game.GetOrb(line + side * i * dl[k], column + side * i * dc[k]) != null && OrbInfo.TypesMatch(game.GetOrb(line + side * i * dl[k], column + side * i * dc[k]).Type, type); i++)
						n++;
				longest = System.Math.Max(longest, n);
			}
			return longest;
		}

		/// <summary>A turn as a player plays it: the ball dragged onto the empty spot that lines it up best, then a
		/// square slid into a gap.</summary>
		static void PlayTurn()
		{
			GameSession game = Game;
			SkipInfo();
			// Cell index i maps to line i / 8 and column i % 8. The candidates are the empty
			// spots, best run first.
			var cells = Enumerable.Range(0, 64).Where(i => game.GetOrb(i / 8, i % 8) != null && game.GetOrb(i / 8, i % 8).IsEmpty)
				.OrderByDescending(i => Run(game, i / 8, i % 8, game.currentOrb.Type)).ToList();
			// Each candidate is tried while the phase is still PlaceOrb. A drop the game refuses
			// leaves that phase in place, so the next spot is tried, and once a drop is accepted
			// the phase changes and the remaining spots are skipped.
			foreach (int cell in cells)
				if (game.phase == GameSession.Phase.PlaceOrb)
					Do("down OrbSlot", "up " + At(TableScript.GetOrbPos(cell / 8, cell % 8)), "wait 0.5");
			Slide();
			SkipInfo();
		}

		/// <summary>A square slid into a gap.</summary>
		static void Slide()
		{
			GameSession game = Game;
			int[] dl = { 0, 0, 1, -1 }, dc = { 1, -1, 0, 0 };
			// The loop stops once the slide has been taken or the game ends, so at most one slide
			// succeeds.
			for (int i = 0; i < 64 && game.phase == GameSession.Phase.SlideSquare && !game.IsOver; i++) {
				// The index covers every square and direction: line i / 16, column (i / 4) % 4,
				// direction i % 4. For example, i = 37 gives square (2,1) moving in direction 1,
				// which is column -1, so the target is (2,0).
				int l = i / 16, c = i / 4 % 4, l2 = l + dl[i % 4], c2 = c + dc[i % 4];
				// A move is only tried from an existing square into an empty spot inside the
				// 4-by-4 grid.
				if (game.GetSquare(l, c) == null || l2 < 0 || l2 > 3 || c2 < 0 || c2 > 3 || game.GetSquare(l2, c2) != null) continue;
				Vector3 from = TableScript.GetSquarePos(l, c), to = TableScript.GetSquarePos(l2, c2);
				// The drag passes through the midpoint before release, so it is a real move rather
				// than a tap.
				Do("down " + At(from), "move " + At((from + to) / 2f), "up " + At(to), "wait 1");
			}
		}

		static void PlayGame()
		{
			// The 60-turn cap stops the loop even if the game never ends. The wait that follows
			// gives the end menu time to appear.
			for (int turn = 0; turn < 60 && !Game.IsOver; turn++)
				PlayTurn();
			Do("wait 8");
		}

		[Fact]
		public void FirstStartAsksTheLanguageThenStartsTheTutorialThatPauseSkips()
		{
			Application.LoadLevel(Scenes.Intro);
			Do("wait 3");
			Assert.True(Shows("LanguageSpanishLabel \"Espagnol\""));
			Do("tap LanguageEnglish", "tap LanguageOk", "wait 3");
			// Language 0 is the value English is stored as here.
			Assert.Equal(0, PlayerPrefs.GetInt("Language"));
			Assert.Equal(OverlayStyle.TutorialIntro, OverlayScript.Default.GetStyle());
			Do("tap OverlayOk", "wait 6");
			Assert.True(Shows("Drag the ball below to the blinking area."));
			// Confirming the pause overlay during the tutorial marks it complete and leads to the
			// main menu.
			Do("tap PauseButton", "wait 2", "tap OverlayOk", "wait 4");
			Assert.True(TutorialController.TutorialComplete);
			Assert.True(Shows("EntryName \"1. Our heroes\""));
		}

		[Fact]
		public void LaterStartOffersTheDailyBonusThenTheMainMenuWithTheScores()
		{
			PlayedYesterdayOnTheThirdDayInARow();
			LaterStart();
			Assert.True(Shows("OverlayTitle \"Daily Boost Bonus\""));
			Assert.True(Shows("TodaysBoostName \"Rewind\""));
			Do("tap ClaimButton", "wait 1");
			// Claiming sets DailyStatus to 3, which matches the three-day record seeded above.
			Assert.Equal(3, DailyBonusMenuScript.DailyStatus);
			Do("tap BonusOkButton", "wait 4");
			Assert.True(Shows("PlayButtonLabel \"Go\""));
			Assert.True(Shows("EntryScore \"10.000\""));
		}

		[Fact]
		public void AGameFromTheMainMenuPlaysToItsEndAndTheEndMenu()
		{
			ToMainMenu();
			Do("tap PlayButton", "wait 2");
			Assert.True(Shows("OverlayOkLabel \"Go\""));
			Do("tap OverlayOk", "wait 6");
			Assert.True(Shows("TurnsLeft \"25 TURNS\""));
			// One played turn must take the counter from 25 to 24.
			PlayTurn();
			Assert.True(Shows("TurnsLeft \"24 TURNS\""));
			PlayGame();
			int score = AppController.Default.endScript.Score;
			Assert.Equal(AppController.AppScene.ClassicEndMenu, AppController.Default.CurrentScene);
			// The score shown must equal the end script's score after formatting, and the same
			// value must be saved on the account.
			Assert.True(Shows("EndScore \"" + calvovo.Functions.ValueToScore(score) + "\""));
			Assert.Equal(score, AccSession.CurrentStatus.score);
		}

		[Fact]
		public void PauseGoesBackToTheGameOrQuitsToTheMainMenu()
		{
			ToMainMenu();
			StartGame("PlayButton");
			Do("tap PauseButton", "wait 2");
			Assert.True(Shows("OverlayMessage \"Are you sure you want to quit?\""));
			Do("tap OverlayCancel", "wait 2");
			PlayTurn();
			// Cancelling the pause returns to the same game, so the turn played afterwards counts
			// as the first.
			Assert.Equal(1, Game.Turns);
			Do("tap PauseButton", "wait 2", "tap OverlayOk", "wait 4");
			Assert.Equal(AppController.AppScene.MainMenuWithScores, AppController.Default.CurrentScene);
			Assert.True(Shows("PlayButtonLabel"));
		}

		[Fact]
		public void TheRewindBoostUndoesTheLastMoveOnce()
		{
			// the fourth day in a row unlocks Rewind, the fourth boost
			PlayedYesterdayOnTheThirdDayInARow();
			ToMainMenu();
			Do("tap BoostsButton", "wait 3", "tap Boost4", "wait 1");
			StartGame("BoostPlayButton");
			Assert.True(Shows("BoostCounter1 [boost 4]"));
			int cell = Enumerable.Range(0, 64).First(i => Game.GetOrb(i / 8, i % 8) != null && Game.GetOrb(i / 8, i % 8).IsEmpty);
			string place = "up " + At(TableScript.GetOrbPos(cell / 8, cell % 8));
			// The boost is tapped right after the ball is placed, while that move is still the
			// last one.
			Do("down OrbSlot", place, "wait 0.5", "tap BoostButton1", "wait 2");
			Assert.Equal(GameSession.Phase.PlaceOrb, Game.phase);
			Assert.True(Game.GetOrb(cell / 8, cell % 8).IsEmpty);
			// The counter disappears after one use.
			Assert.False(Shows("BoostCounter1"));
			// The same move and tap a second time no longer rewind, so the game moves on to
			// sliding a square.
			Do("down OrbSlot", place, "wait 0.5", "tap BoostButton1", "wait 2");
			Assert.Equal(GameSession.Phase.SlideSquare, Game.phase);
		}

		[Fact]
		public void TheUnscrewAndDefuseSlotsFreeTheBallTappedNext()
		{
			// the third day in a row unlocks Unscrew and Bomb Defuse, the first and third boosts
			PlayedYesterdayOnTheThirdDayInARow();
			ToMainMenu();
			Do("tap BoostsButton", "wait 3", "tap Boost1", "wait 1", "tap Boost3", "wait 1");
			// the boost menu's messages stop when it is left: nothing is sent to it once it has gone
			string printed = Printed(() => {
				StartGame("BoostPlayButton");
				foreach (OrbFeature feature in new[] { OrbFeature.Screw, OrbFeature.Bomb }) {
					// the next ball carries a screw, then a bomb, as one in twenty do; it goes where it makes no row
					SkipInfo();
					// The current ball is forced to black with the feature, so the test does not
					// have to wait for a random one.
					Game.currentOrb.Set(OrbType.Black, feature);
					// The chosen cell is the one with the shortest black run, so no line clears
					// the ball before the boost acts on it.
					int cell = Enumerable.Range(0, 64).Where(i => Game.GetOrb(i / 8, i % 8) != null && Game.GetOrb(i / 8, i % 8).IsEmpty)
						.OrderBy(i => Run(Game, i / 8, i % 8, OrbType.Black)).First();
					string ball = At(TableScript.GetOrbPos(cell / 8, cell % 8));
					Do("down OrbSlot", "up " + ball, "wait 0.5");
					SkipInfo();
					// The second selected boost, Defuse, sits in slot 2, which is why a bomb uses
					// BoostButton2.
					Do("tap BoostButton" + (feature == OrbFeature.Screw ? 1 : 2), "wait 1", "tap " + ball, "wait 1");
					Assert.False(Game.GetOrb(cell / 8, cell % 8).IsScrewed || Game.GetOrb(cell / 8, cell % 8).HasBomb);
					Slide();
				}
			});
			Assert.Contains("BoostMessageScript.End()", printed);
			Assert.DoesNotContain("has no receiver", printed);
			// Both boosts are used up, so no counter remains.
			Assert.False(Shows("BoostCounter"));
		}

		[Fact]
		public void AMissionCompletedInAGameShowsAsCompletedOnTheMissionsScreen()
		{
			ToMainMenu();
			// The board is random: a bomb may end a game before any mission moves, so up to five games.
			for (int played = 0; played < 5 && !AccSession.CurrentStatus.missionStatus.Contains(1); played++) {
				StartGame("PlayButton");
				for (int turn = 0; turn < 60 && !Game.IsOver && !AccSession.CurrentStatus.missionStatus.Contains(1); turn++)
					PlayTurn();
				// A finished game leaves through the advert and the end menu. An unfinished one
				// leaves through the pause overlay.
				if (Game.IsOver)
					Do("wait 8", "ad close", "wait 4", "tap EndMainButton", "wait 4");
				else
					Do("tap PauseButton", "wait 2", "tap OverlayOk", "wait 4");
			}
			Assert.Contains(1, AccSession.CurrentStatus.missionStatus);
			Do("tap BoostsButton", "wait 3", "tap BoostMissionsButton", "wait 1.5");
			Assert.True(Shows("MissionText \"Completed\""));
			Do("tap MissionsBackButton", "wait 2");
			Assert.True(Shows("BoostPlayButtonLabel"));
		}

		[Fact]
		public void OptionsSetTheAudioForLaterStartsTheLanguageTheTutorialAndTheSignIns()
		{
			ToMainMenu();
			Do("tap OptionsButton", "wait 3", "tap AudioButton", "wait 3", "tap MusicButton");
			Assert.True(Shows("MusicButtonLabel \"Music is Off\""));
			// Dragging the music bar to the given point leaves the saved volume at 0, as the later
			// check shows.
			Do("down MusicBar", "move 60 660", "up 60 660", "tap AudioBackButton", "wait 3");
			Do("tap LanguageButton", "wait 3", "tap LanguageGerman", "tap LanguageOk", "wait 3");
			Assert.True(Shows("LanguageButtonLabel \"Sprache\""));
			Do("tap TutorialButton", "wait 3", "tap OverlayOk", "wait 3", "tap FacebookButton", "tap LeaderboardButton");
			Assert.False(TutorialController.TutorialComplete);
			Assert.True(Shows("FacebookButtonLabel \"Facebook Logout\""));
			Assert.True(GameCenterController.IsLoggedIn);

			// Reloading the app scene checks that the audio and language settings were saved and
			// not just shown.
			Application.LoadLevel(Scenes.App);
			Do("wait 1");
			Assert.Equal(0f, MusicController.Default.Volume);
			Assert.Equal("Musik ist Aus", AppController.Default.musicLabel.text);
		}

		[Fact]
		public void ALanguageChosenAgainFromTheOptionsShowsItsMenuEachTimeAndRelabelsTheAudioMenu()
		{
			ToMainMenu();
			Do("tap OptionsButton", "wait 3");
			foreach (string language in new[] { "Dutch", "German" }) {
				Do("tap LanguageButton", "wait 3");
				Assert.True(Shows("Language" + language + "Label"));
				Do("tap Language" + language, "tap LanguageOk", "wait 3");
			}
			Do("tap AudioButton", "wait 3");
			Assert.True(Shows("MusicButtonLabel \"Musik ist An\""));
		}

		[Fact]
		public void AFacebookSignInStaysForTheNextStartWhoseFriendsTabListsTheFriends()
		{
			// Seeding a friend on the server gives the friends tab an entry to list, with a score
			// of 700.
			GameServer.UpdateUserInfo("fb1002", "Anna Friend", "1", "0", 700, 0, "{2014,1,1,0}", "{}");
			ToMainMenu();
			Do("tap MainFriendsTab", "wait 2", "tap MainFacebookLoginButton", "wait 1");
			Assert.True(Shows("EntryName \"1. Anna Friend\""));
			Assert.False(Shows("MainFacebookLogin "));
			// Restarting checks that the Facebook sign-in is kept rather than only held in memory.
			Restart();
			ToMainMenu();
			Do("tap MainFriendsTab", "wait 2");
			Assert.True(Shows("EntryName \"1. Anna Friend\""));
			Assert.True(Shows("EntryScore \"700\""));
			Assert.True(Shows("EntryName \"3. Test User\""));
		}

		[Fact]
		public void TheEndMenuPlaysAgainAndTheFourthGameAsksForARating()
		{
			ToMainMenu();
			// Three saved games make the one played here the fourth.
			AccSession.CurrentStatus.games = 3;
			StartGame("PlayButton");
			PlayGame();
			Do("ad close", "wait 4");
			Assert.True(Shows("EndPlayButtonLabel"));
			Do("tap EndMainButton", "wait 1");
			Assert.True(NativeAlert.IsShowing);
			// Choosing alert button 2 closes the rating prompt and returns to the main menu.
			Do("alert 2", "wait 3");
			Assert.False(NativeAlert.IsShowing);
			Assert.True(Shows("PlayButtonLabel"));
		}
	}
}
