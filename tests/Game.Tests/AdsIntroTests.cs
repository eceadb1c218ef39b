/*
 * Plays through a second game using the start's typed commands and checks what follows it.
 * Depending on the RevMob flags set before EndSecondGame, it expects a full-screen ad that must be
 * closed before the end menu, the game's own image ad, or the end menu at once. The intro and the
 * reminder are checked too; the intro test builds its controller by hand and runs one frame.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.Fresh;

namespace Game.Tests
{
	/// <summary>
	/// The ads after a game, the logo intro and the reminder notifications.
	/// </summary>
	public class AdsIntroTests
	{
		public AdsIntroTests()
		{
			Fresh.Start();
		}

		/// <summary>A later start into the second game, which then ends as TableScript ends a game: its game-over
		/// phase, then FinishGame.</summary>
		static void EndSecondGame()
		{
			ToMainMenu();
			// With one game already counted, the game played here is the second, so finishing it
			// brings the count to 2.
			AccSession.CurrentStatus.games = 1;
			Do("tap PlayButton", "wait 2", "tap OverlayOk", "wait 6");
			// SendMessage calls GameOverPhase by name on the table's object, and the wait after it
			// lets the end of the game run before the checks.
			TableScript.Default.SendMessage("GameOverPhase");
			Do("wait 3");
		}

		[Fact]
		public void AfterTheSecondGameTheFullScreenAdShowsAndClosingItOpensTheEndMenu()
		{
			EndSecondGame();
			Assert.Equal(2, AccSession.CurrentStatus.games);
			Assert.True(RevMob.IsShowingFullscreen);
			Assert.False(Shows("EndPlayButtonLabel"));
			RevMob.CloseAd();
			Do("wait 3");
			Assert.True(Shows("EndPlayButtonLabel"));
		}

		[Fact]
		public void WhenRevMobFailsTheGamesOwnImageAdShowsAndTappingItOpensItsLink()
		{
			// This is set before the game ends, so the full-screen request fails and the image ad
			// shows instead.
			RevMob.Online = false;
			EndSecondGame();
			Assert.True(Shows("CustomScreenAd [own ad 1]"));
			string printed = Printed(() => Do("tap CustomScreenAd", "wait 3"));
			// Own ad 1 opens the first entry of screenLings, which shows up as the printed OpenURL
			// line.
			Assert.Contains("OpenURL: " + aRevMobController.main.screenLings[0], printed);
			Assert.False(Shows("CustomScreenAd"));
			Assert.True(Shows("EndPlayButtonLabel"));
		}

		[Fact]
		public void WithNoAdToShowTheEndMenuOpensAtOnce()
		{
			RevMob.HasAds = false;
			EndSecondGame();
			Assert.False(RevMob.IsShowingFullscreen);
			Assert.True(Shows("EndPlayButtonLabel"));
		}

		[Fact]
		public void TheIntroPlaysTheLogoThenLoadsAppScene()
		{
			bool loaded = false;
			Host.RegisterScene("AppScene", () => loaded = true);
			anIntroController intro = new GameObject("anIntroController").AddComponent<anIntroController>();
			intro.loadingLabel = new GameObject("LoadingLabel").AddComponent<TextMesh>();
			Host.Frame();
			Assert.True(loaded);
		}

		[Fact]
		public void AFinishedGameSchedulesTomorrowsReminderForTheNextBoost()
		{
			EndSecondGame();
			LocalNotifications.Notification reminder = Assert.Single(LocalNotifications.Scheduled);
			// Only the date part is compared, so the reminder's time of day does not matter.
			Assert.Equal(DateTime.Today.AddDays(1), reminder.fireDate.Date);
			Assert.Equal("Playing another a game today will unlock the Super Finish Boost.", reminder.message);
		}
	}
}
