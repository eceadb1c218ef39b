// Stand-in for the game's own backend server (the accounts service that aBackendController talks
// to): a plain in-process replacement, no network. It keeps each user's record in memory for as long
// as the process runs and answers the two requests from it in the text the game parses: "9" for a
// user it does not know, else "id=name=status", with status as {sessionId;score;levelInfo;dateInfo;stats}.
using System.Collections.Generic;

public static class GameServer
{
	// user id -> { name, status }
	static readonly Dictionary<string, string[]> records = new Dictionary<string, string[]>();

	/// <summary>Forgets every record, as a new server would (host side: tests call it first).</summary>
	public static void Clear()
	{
		records.Clear();
	}

	public static string LoadInfoForUser(string userId)
	{
		string[] record;
		if (!records.TryGetValue(userId, out record))
			return "9";
		return userId + "=" + record[0] + "=" + record[1];
	}

	/// <summary>
	/// Keeps what the client sends as the user's record and answers with the record as stored.
	/// Which copy is newer is the client's choice (it compares session ids), so the server does
	/// not use savedSessionId.
	/// </summary>
	public static string UpdateUserInfo(string userId, string userName, string sessionId, string savedSessionId, int score, int levelInfo, string dateInfo, string stats)
	{
		records[userId] = new string[] { userName, "{" + sessionId + ";" + score + ";" + levelInfo + ";" + dateInfo + ";" + stats + "}" };
		return LoadInfoForUser(userId);
	}
}
