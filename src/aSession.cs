/*
 * Holds one player's level, high score, coins and two boost arrays, stored as text in PlayerPrefs.
 * Serialize writes the earlier session, or "0", then '>', then the fields joined by ';'.
 * Deserialize assigns only prevSession. The current property loads a session on first use.
 */
using UnityEngine;
using System;
using calvovo;

/// <summary>
/// represents a game session
/// </summary>
public class aSession
{
	private long sessionId;
	private aSession prevSession;
	
	public int level;
	public int highScore;
	public int coins;
	
	public int[] unlockedBoosts = new int[10];
	public int[] currentBoosts = new int[10];
	
	//Static
	public static aSession currentSession;
	
	public aSession()
	{

	}
	
	public aSession(string serialization)
	{
		Deserialize(serialization);
	}
	
#region Serialization
	private static readonly string keySessionCount = "s92";
	private static readonly string keyCurrentSession = "s04";
	
	private static readonly string keySessionId = "s";
	/// <summary>
	/// DateTime ticks are 100 nanoseconds, so dividing by 1000 counts 100-microsecond units.
	/// </summary>
	private static long MakeId() { return DateTime.Now.Ticks / 1000L; }
	
	public string Serialize()
	{
		return (prevSession == null ? "0" : prevSession.ToString()) + ">" +
						sessionId + ";" +
						level + ";" +
						highScore + ";" +
						calvovo.Serialize.IntArray(unlockedBoosts) + ";" +
						coins + ";" +
						calvovo.Serialize.IntArray(currentBoosts);
	}
	
	public bool Deserialize(string serialization)
	{
		string[] parts = serialization.Split('>');
		
		// "0", or a text with no '>', holds no earlier session.
		prevSession = parts.Length > 1 && parts[0] != "0" ? new aSession(parts[0]) : null;
		
		return false;
	}
	
	public override string ToString ()
	{
		return Serialize();
	}
	
	private static void VerifyLocalSessions()
	{
		int sessions = 0;
		if (PlayerPrefs.HasKey(keySessionCount))	sessions = PlayerPrefs.GetInt(keySessionCount);
		
		if (sessions > 0)
		{
			for (int i = 0; i < sessions; i++)
			{
				// Each session sits under "s" plus its index, such as "s3".
				string serialized = PlayerPrefs.GetString(keySessionId + i);
				
				Debug.Log("session: " + serialized);
			}
		}
	}
	
	private static void LoadCurrentSession()
	{
		if (!PlayerPrefs.HasKey(keyCurrentSession))	VerifyLocalSessions();
	
		// GetInt returns 0 when the key is missing, so the first load reads key "s0".
		int sessionIndex = PlayerPrefs.GetInt(keyCurrentSession);
		string serialized = PlayerPrefs.GetString(keySessionId + sessionIndex);
		
		Debug.Log("session: " + serialized);
		currentSession = new aSession(serialized);
	}
	
	public static void SaveCurrentSession()
	{
		
	}
#endregion
	
	public static aSession current
	{
		get
		{
			if (currentSession == null)	LoadCurrentSession();
			return currentSession;
		}
	}
}
