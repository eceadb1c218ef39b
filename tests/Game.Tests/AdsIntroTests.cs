using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The ads after a game, the logo intro and the reminder notifications.
	/// </summary>
	public class AdsIntroTests : IDisposable
	{
		public AdsIntroTests()
		{
			Host.Clear();
			PlayerPrefs.DeleteAll();
			LocalNotifications.Scheduled.Clear();
		}

		public void Dispose()
		{
			RevMob.Online = true;
			RevMob.HasAds = true;
			Scenes.Register();
		}

		static void Do(params string[] commands)
		{
			foreach (string command in commands)
				Program.Run(command.Split(' '));
		}

		static bool Shows(string text)
		{
			return Program.Screen().Contains(text);
		}

		static string Printed(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try { action(); } finally { Console.SetOut(console); }
			return printed.ToString();
		}

		/// <summary>A later start (language chosen, tutorial done) into the second game, which then ends as
		/// TableScript ends a game: its game-over phase, then FinishGame.</summary>
		static void EndSecondGame()
		{
			typeof(AccSession).GetField("current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Social.Active = new Local();
			FB.Logout();
			LanguageScript.Language = LanguageScript.Languages.English;
			PlayerPrefs.SetInt("Language", 0);
			TutorialController.SetTutorial(TutorialTypes.GameTutorial, true);
			Scenes.Register();
			Application.LoadLevel(Scenes.Intro);
			Do("wait 3", "tap ClaimButton", "wait 1", "tap BonusOkButton", "wait 4");
			AccSession.CurrentStatus.games = 1;
			Do("tap PlayButton", "wait 2", "tap OverlayOk", "wait 6");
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
			RevMob.Online = false;
			EndSecondGame();
			Assert.True(Shows("CustomScreenAd [own ad 1]"));
			string printed = Printed(() => Do("tap CustomScreenAd", "wait 3"));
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
			Assert.Equal(DateTime.Today.AddDays(1), reminder.fireDate.Date);
			Assert.Equal("Playing another a game today will unlock the Super Finish Boost.", reminder.message);
		}

		[Fact]
		public void FromTheNinthDayTheReminderNamesTheLastBoost()
		{
			AccSession.SetLocalUser();
			AccSession.CurrentStatus.consecutiveDays = 9;
			NotificationController.Refresh();
			Assert.StartsWith("Play now and become the true master.", Assert.Single(LocalNotifications.Scheduled).message);
		}
	}
}
