using UnityEngine;
using calvovo;

/// <summary>
/// Sends the account to the game's server and hands each reply on in the text it came in: "9" for
/// a user the server does not know, else "id=name=status". The player's own replies go to
/// AccSession, a friend's to aFriendsController.
/// </summary>
public class aBackendController : aRoot<aBackendController>
{
	public void LoadInfoForUser(string userId)
	{
		Tool.Log("aBackendController.LoadInfoForUser(userId: " + userId + ")");
		AccSession.DidLoadInfo(GameServer.LoadInfoForUser(userId));
	}

	public void UpdateUserInfo(string userId, string userName, string sessionId, string savedSessionId, int score, int levelInfo, string dateInfo, string stats)
	{
		Tool.Log("aBackendController.UpdateUserInfo(userId: " + userId + ", score: " + score + ")");
		AccSession.DidUpdateInfo(GameServer.UpdateUserInfo(userId, userName, sessionId, savedSessionId, score, levelInfo, dateInfo, stats));
	}

	public void LoadInfoForFriend(string friendId)
	{
		aFriendsController.main.DidLoadInfo(GameServer.LoadInfoForUser(friendId));
	}
}
