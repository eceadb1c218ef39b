// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) and the Google Play
// games services it reaches on a phone. Not the real service: a plain local platform that signs in a
// local test user when asked, keeps the scores and achievement progress reported to it in memory,
// answers with the scores it holds and prints the achievements screen it would show. Only the members
// the game calls. Callbacks are answered at once. A fresh service: Social.Active = new Local().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { Active.LoadScores(leaderboardID, callback); }
		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) { Active.LoadUsers(userIDs, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface IScore
	{
		long value { get; }
		string userID { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}

	/// <summary>The local platform: one test user, scores (the best per user and board) and progress in memory.</summary>
	public class Local : ISocialPlatform
	{
		class User : ILocalUser
		{
			public string userName { get; set; } = string.Empty;
			public string id { get; set; } = string.Empty;
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				userName = "Test User";
				id = "1";
				authenticated = true;
				callback?.Invoke(true);
			}
		}

		class Score : IScore
		{
			public long value { get; set; }
			public string userID { get; set; }
		}

		readonly User user = new User();
		readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
		readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public ILocalUser localUser { get { return user; } }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				if (!boards.ContainsKey(board)) boards[board] = new Dictionary<string, long>();
				long best;
				boards[board].TryGetValue(user.id, out best);
				boards[board][user.id] = Math.Max(best, score);
			}
			callback?.Invoke(user.authenticated);
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			Dictionary<string, long> board;
			if (!user.authenticated || !boards.TryGetValue(leaderboardID, out board))
			{
				callback?.Invoke(new IScore[0]);
				return;
			}
			callback?.Invoke(board.OrderByDescending(s => s.Value)
				.Select(s => (IScore)new Score { value = s.Value, userID = s.Key }).ToArray());
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			callback?.Invoke(userIDs.Where(id => user.authenticated && id == user.id).Select(id => (IUserProfile)user).ToArray());
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				double old;
				this.progress.TryGetValue(achievementID, out old);
				this.progress[achievementID] = Math.Min(100d, Math.Max(old, progress));
			}
			callback?.Invoke(user.authenticated);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("[Achievements of " + user.userName + "]");
			foreach (KeyValuePair<string, double> a in progress.OrderBy(a => a.Key))
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: {1:0.##}%{2}", a.Key, a.Value, a.Value >= 100d ? " (unlocked)" : ""));
		}
	}
}
