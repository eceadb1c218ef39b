using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The friends' high scores: the player's own entry and the Facebook friends', whose scores and
/// levels come from the game's server. It feeds the friends' leaderboard and the friends' pictures
/// on the mission tiers.
/// </summary>
public class aFriendsController : aRoot<aFriendsController>
{
	public class aPlayerInfo
	{
		public string id;
		public string name;
		public int score;
		public int level;
		public Sprite picture;
	}

	aPlayerInfo player;
	List<aPlayerInfo> friends = new List<aPlayerInfo>();

	/// <summary>
	/// Back to the local account alone, read from AccSession, which must have switched first.
	/// </summary>
	public void SetLocalUser()
	{
		SetUser(AccSession.UserId, AccSession.UserName, AccSession.CurrentStatus.score, AccSession.CurrentStatus.Levels, false);
	}

	/// <summary>
	/// Sets the player's entry. Another player drops the friends of the last one. refresh asks the
	/// server again for the friends' scores, after a game or a sign-in.
	/// </summary>
	public void SetUser(string id, string name, int score, int levels, bool refresh)
	{
		if (player == null || player.id != id)
		{
			player = new aPlayerInfo();
			player.id = id;
			friends.Clear();
		}
		player.name = name;
		player.score = score;
		player.level = levels;
		if (refresh)
			RefreshScores();
	}

	public void AddFriend(string id, string name, Sprite picture)
	{
		aPlayerInfo friend = GetFriend(id);
		if (friend == null)
		{
			friend = new aPlayerInfo();
			friend.id = id;
			friends.Add(friend);
		}
		friend.name = name;
		friend.picture = picture;
	}

	public void RefreshScores()
	{
		for (int i = 0; i < friends.Count; i++)
			aBackendController.main.LoadInfoForFriend(friends[i].id);
	}

	/// <summary>
	/// A friend's record from the server, "id=name=status"; "9" (a friend the server does not
	/// know) changes nothing.
	/// </summary>
	public void DidLoadInfo(string info)
	{
		string[] parts = info.Split('=');
		if (parts.Length == 3)
		{
			aPlayerInfo friend = GetFriend(parts[0]);
			if (friend != null)
			{
				AccStatus status = new AccStatus(parts[2]);
				friend.score = status.score;
				friend.level = status.Levels;
			}
		}
	}

	aPlayerInfo GetFriend(string id)
	{
		for (int i = 0; i < friends.Count; i++)
			if (friends[i].id == id)
				return friends[i];
		return null;
	}

	/// <summary>
	/// The player and the friends, highest score first.
	/// </summary>
	public aPlayerInfo[] GetLeaderboard()
	{
		List<aPlayerInfo> board = new List<aPlayerInfo>(friends);
		if (player != null)
			board.Add(player);
		board.Sort(delegate(aPlayerInfo a, aPlayerInfo b) { return b.score.CompareTo(a.score); });
		return board.ToArray();
	}

	/// <summary>
	/// The picture of a friend who is at this mission level, or null when none is.
	/// </summary>
	public Sprite GetPictureForLevel(int level)
	{
		for (int i = 0; i < friends.Count; i++)
			if (friends[i].level == level && friends[i].picture != null)
				return friends[i].picture;
		return null;
	}
}
