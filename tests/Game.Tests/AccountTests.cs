/*
 * Each test gets a reset state from Fresh.Start, loads the app scene and runs one Host.Frame, then
 * works the options' Facebook button and FinishGame. It checks the signed-in session, the score
 * stored on GameServer, the friends leaderboard, the high score and the prefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AccountTests
	{
		public AccountTests()
		{
			// xUnit makes a new instance for every test, so this reset runs before each one.
			Fresh.Start();
		}

		/// <summary>Starts AppScene as the phone would, with the prefs as they are.</summary>
		static AppController Start()
		{
			Application.LoadLevel(Scenes.App);
			Host.Frame();
			return AppController.Default;
		}

		/// <summary>The options' Facebook button (index 11): signs in, or out when signed in.</summary>
		static void TapFacebook(AppController app)
		{
			((IsButtonDelegate)app).DidReleaseButton(11);
		}

		static int ScoreOnServer(string id)
		{
			// The server's answer is split on '=' and its third piece is handed to AccStatus,
			// whose score is returned.
			return new AccStatus(GameServer.LoadInfoForUser(id).Split('=')[2]).score;
		}

		[Fact]
		public void SigningInAndFinishingAGameSendsTheScoreToTheServerAndTheFriendsBoard()
		{
			GameServer.UpdateUserInfo("fb1002", "Anna Friend", "1", "0", 700, 0, "{2014,1,1,0}", "{}");
			AppController app = Start();
			TapFacebook(app);
			Assert.Equal(FB.TestUserId, AccSession.UserId);
			Assert.Equal("Facebook Logout", app.facebookCtrl.loginText.text);

			app.FinishGame(5000);
			Assert.Equal(5000, ScoreOnServer(FB.TestUserId));
			Assert.Equal(new[] { "Test User 5000", "Anna Friend 700", "Ben Friend 0" },
				aFriendsController.main.GetLeaderboard().Select(p => p.name + " " + p.score));
		}

		[Fact]
		public void ASecondStartSignsInFromTheSavedLoginAndTakesTheNewerRecordFromTheServer()
		{
			TapFacebook(Start());
			AppController.Default.FinishGame(5000);
			// the player's other phone saves a later game
			GameServer.UpdateUserInfo(FB.TestUserId, FB.TestUserName, DateTime.Now.Ticks.ToString(), "0", 9000, 0, "{2014,1,1,0}", "{}");
			// The second Start gets no tap, so the saved login has to survive this restart. The
			// record written with the current ticks and 9000 is expected to replace the local
			// 5000.
			Fresh.Restart();

			AppController app = Start();
			Assert.Equal(FB.TestUserId, AccSession.UserId);
			Assert.Equal(9000, app.HighScore);
		}

		[Fact]
		public void SigningOutReturnsToTheLocalPlayer()
		{
			AppController app = Start();
			TapFacebook(app);
			app.FinishGame(5000);
			TapFacebook(app);

			Assert.Equal(LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 1), AccSession.UserName);
			Assert.Equal(0, app.HighScore);
			Assert.Equal("Facebook Login", app.facebookCtrl.loginText.text);
			// Signing out must also clear the saved login, so a later start stays local.
			Assert.False(PlayerPrefs.HasKey("LastFBLogin"));
			Assert.Single(aFriendsController.main.GetLeaderboard());
		}
	}
}
