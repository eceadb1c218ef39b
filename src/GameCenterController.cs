using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using System.Linq;
using calvovo;

/// <summary>
/// The front end to the leaderboard and achievements service (Google Play services, reached
/// through Unity's Social API): signs in, sends and loads the online scores and reports
/// achievement progress.
/// </summary>
public class GameCenterController : MonoBehaviour
{
	public enum AchievementType
	{
		Played1,
		Played10,
		Played100,
		Played1000,
		Scored10k,
		Scored50k,
		Scored100k,
		Scored250k,
		CreatePowerSquare,
		CreateSpecialPowerSquare,
		CreateUberPowerSquare,
		CreateUberBall,
		CreateDiagonal8InARow,
		CreateVertOrHor8InARow,
		CreateVertOrHor8InARowOnlySpecials,
		Blast50Bombs,
		Blast50Screws,
		Blast50Rows,
		Blast500Rows,
		Blast1kRows,
		BlastRowRotatingSquare,
		Blast50RowsRotatingSquare,
		UnscrewScrewBall,
		Unscrew50ScrewBalls,
		DefuseABomb,
		DefuseBombWithOneMoreTurnOnTimer,
		FinishedWithSuperFinishBoostEquiped,
		PlayedWithRewindBoostEquiped,
		PlayedWithSuperStartBoostEquiped,
		PlayedWith10ExtraBallsBurstEquiped,
		PlayedWith1MultiplierCooldownBurstEquiped,
		PlayedWith20CoinsBoostEquiped,
		PlayedWithMultiplierMaximizerBoostEquiped,
		PlayedWithX6MultiplierBoostEquiped
	}

	public static GameCenterController Default;

	/// <summary>The one leaderboard: score * 10 + Levels / 18, as AppController.HighScore sends it.</summary>
	private const string leaderboardId = "HighScores";
	/// <summary>Progress of the achievements that add up ("50 of something"), kept per type.</summary>
	private const string keyProgress = "gcp";

	private static bool isLoggingIn;
	private static long score;

	public static bool IsLoggedIn
	{
		get
		{
			return Social.localUser.authenticated;
		}
	}

	public static bool IsLoggingIn
	{
		get
		{
			return isLoggingIn;
		}
	}

	/// <summary>
	/// The best score of this player that the service holds, as far as loaded or sent since the start.
	/// </summary>
	public static long Score
	{
		get
		{
			return score;
		}
	}

	void Awake ()
	{
		Default = this;
	}

	/// <summary>
	/// Signs in; once signed in, AppController.DidAuthenticate remembers it and loads the scores.
	/// </summary>
	public void Authenticate ()
	{
		Tool.Log("GameCenterController.Authenticate()");
		isLoggingIn = true;
		Social.localUser.Authenticate(success => {
			isLoggingIn = false;
			if (success)
			{
				AppController.Default.DidAuthenticate(Social.localUser.id, Social.localUser.userName);
			}
			else
			{
				Tool.Log("GameCenterController: sign-in failed");
			}
		});
	}

	public void ShowAchievements ()
	{
		Social.ShowAchievementsUI();
	}

	public static void SaveScore (long value)
	{
		Social.ReportScore(value, leaderboardId, success => {
			Tool.Log("GameCenterController.SaveScore(" + value + "): " + success);
			if (success && value > score)
			{
				score = value;
			}
		});
	}

	/// <summary>
	/// Loads the top scores and hands them to AppController.DidLoadGameCenterScores as "name;value"
	/// records joined by '*', the form that ScoresPanelScript reads.
	/// </summary>
	public static void LoadScores (int count)
	{
		if (!IsLoggedIn)
		{
			return;
		}
		Social.LoadScores(leaderboardId, scores => {
			IScore[] top = scores.Take(count).ToArray();
			Social.LoadUsers(top.Select(s => s.userID).ToArray(), users => {
				string data = String.Empty;
				foreach (IScore s in top)
				{
					IUserProfile user = users.FirstOrDefault(u => u.id == s.userID);
					if (s.userID == Social.localUser.id && s.value > score)
					{
						score = s.value;
					}
					data += (data.Length > 0 ? "*" : "") + (user != null ? user.userName : s.userID) + ";" + s.value;
				}
				AppController.Default.DidLoadGameCenterScores(data);
			});
		});
	}

	public void DidCompleteAchievement (AchievementType type, double percent)
	{
		DidCompleteAchievement(type, percent, true);
	}

	/// <summary>
	/// Reports an achievement's progress in percent: set gives it as is, otherwise it adds to the
	/// progress kept so far (for example 2 for each of 50 bombs).
	/// </summary>
	public void DidCompleteAchievement (AchievementType type, double percent, bool set)
	{
		if (!set)
		{
			percent = Math.Min(100d, PlayerPrefs.GetFloat(keyProgress + (int)type, 0f) + percent);
			PlayerPrefs.SetFloat(keyProgress + (int)type, (float)percent);
		}
		Social.ReportProgress(type.ToString(), percent, success => {});
	}
}
