/*
 * Checks achievement progress and the leaderboard through the game-center controller, both by
 * direct calls and by the start's typed commands.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Fresh;

namespace Game.Tests
{
	public class LeaderboardTests
	{
		public LeaderboardTests()
		{
			Fresh.Start();
		}

		[Fact]
		public void ProgressReportedWithFalseAddsUpTo100OverSeveralGames()
		{
			// The local user is signed in first, so the progress reports below are kept.
			Social.localUser.Authenticate(ok => { });
			for (int game = 0; game < 3; game++)
			{
				// Each game begins with no objects and a new controller, so the running total has
				// to be kept somewhere other than the controller object.
				Host.Clear();
				new GameObject("GameCenter").AddComponent<GameCenterController>();
				// Seventeen reports of 2 add 34 a game: 68 after two games, and the third reaches
				// the cap of 100, at which point the achievement is unlocked.
				for (int bomb = 0; bomb < 17; bomb++)
					GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Blast50Bombs, 2d, false);
				if (game == 1)
					Assert.Contains("Blast50Bombs: 68%", Printed(GameCenterController.Default.ShowAchievements));
			}
			Assert.Contains("Blast50Bombs: 100% (unlocked)", Printed(GameCenterController.Default.ShowAchievements));
		}

		[Fact]
		public void AFinishedGamesScoreComesBackFromTheLeaderboardIntoTheScoreRows()
		{
			PlayerPrefs.SetInt("ted", 1);	// a past sign-in is remembered
			ToMainMenu();
			Assert.True(GameCenterController.IsLoggedIn);
			AppController.Default.FinishGame(2345);
			Do("tap OptionsButton", "wait 3", "tap OptionsBackButton", "wait 4");
			// The leaderboard holds ten times the finished score (2345 becomes 23450), while the
			// score row shows 2345 written as "2.345".
			Assert.Equal("Test User;23450", AppController.Default.gcScores);
			string screen = Program.Screen();
			Assert.Contains("EntryName \"1. Test User\"", screen);
			Assert.Contains("EntryScore \"2.345\"", screen);
		}

		[Fact]
		public void TheLeaderboardButtonSignsInThenShowsTheAchievements()
		{
			ToMainMenu();
			Do("tap OptionsButton", "wait 3");
			Assert.False(GameCenterController.IsLoggedIn);
			// The first tap only signs in and shows nothing; the second tap shows the
			// achievements.
			Assert.DoesNotContain("[Achievements", Printed(() => Do("tap LeaderboardButton")));
			Assert.True(GameCenterController.IsLoggedIn);
			Assert.Contains("[Achievements of Test User]", Printed(() => Do("tap LeaderboardButton")));
		}
	}
}
