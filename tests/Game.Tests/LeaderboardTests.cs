using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

namespace Game.Tests
{
	public class LeaderboardTests : IDisposable
	{
		public LeaderboardTests()
		{
			Host.Clear();
			PlayerPrefs.DeleteAll();
			Social.Active = new Local();
		}

		public void Dispose()
		{
			Social.Active = new Local();
		}

		/// <summary>What the service's achievements screen prints while the action runs.</summary>
		static string Printed(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try { action(); } finally { Console.SetOut(console); }
			return printed.ToString();
		}

		[Fact]
		public void ProgressReportedWithFalseAddsUpTo100OverSeveralGames()
		{
			Social.localUser.Authenticate(ok => { });
			for (int game = 0; game < 3; game++)
			{
				Host.Clear();
				new GameObject("GameCenter").AddComponent<GameCenterController>();
				for (int bomb = 0; bomb < 17; bomb++)
					GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Blast50Bombs, 2d, false);
				if (game == 1)
					Assert.Contains("Blast50Bombs: 68%", Printed(GameCenterController.Default.ShowAchievements));
			}
			Assert.Contains("Blast50Bombs: 100% (unlocked)", Printed(GameCenterController.Default.ShowAchievements));
		}

		/// <summary>A later start from the intro to the main menu; signedIn: a past sign-in is remembered.</summary>
		static void StartToMainMenu(bool signedIn)
		{
			typeof(AccSession).GetField("current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			FB.Logout();
			LanguageScript.Language = LanguageScript.Languages.English;
			PlayerPrefs.SetInt("Language", 0);
			TutorialController.SetTutorial(TutorialTypes.GameTutorial, true);
			if (signedIn)
				PlayerPrefs.SetInt("ted", 1);
			Scenes.Register();
			Application.LoadLevel(Scenes.Intro);
			Do("wait 3", "tap ClaimButton", "wait 1", "tap BonusOkButton", "wait 4");
		}

		static void Do(params string[] commands)
		{
			foreach (string command in commands)
				Program.Run(command.Split(' '));
		}

		[Fact]
		public void AFinishedGamesScoreComesBackFromTheLeaderboardIntoTheScoreRows()
		{
			StartToMainMenu(true);
			Assert.True(GameCenterController.IsLoggedIn);
			AppController.Default.FinishGame(2345);
			Do("tap OptionsButton", "wait 3", "tap OptionsBackButton", "wait 4");
			Assert.Equal("Test User;23450", AppController.Default.gcScores);
			string screen = Program.Screen();
			Assert.Contains("EntryName \"1. Test User\"", screen);
			Assert.Contains("EntryScore \"2.345\"", screen);
		}

		[Fact]
		public void TheLeaderboardButtonSignsInThenShowsTheAchievements()
		{
			StartToMainMenu(false);
			Do("tap OptionsButton", "wait 3");
			Assert.False(GameCenterController.IsLoggedIn);
			Assert.DoesNotContain("[Achievements", Printed(() => Do("tap LeaderboardButton")));
			Assert.True(GameCenterController.IsLoggedIn);
			Assert.Contains("[Achievements of Test User]", Printed(() => Do("tap LeaderboardButton")));
		}
	}
}
