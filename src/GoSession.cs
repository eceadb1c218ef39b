/*
 * Holds one status integer per mission, saved as a serialized string in PlayerPrefs, and exposes
 * the last awakened instance through the static main. A fresh save gives nine missions, every 25th
 * from 25 to 225, status 1. SetStatus only ever raises a status but saves either way, and
 * GetNextMission returns the first zero entry or -1.
 */
using UnityEngine;

public class GoSession : MonoBehaviour {
	public int[] levelStatus;
	
	public static GoSession main;
	
	private static readonly string keySession = "SessionInfo"; 
	
	public void Awake()
	{
		main = this;
		LoadInfo();
	}
	
	public void LoadInfo()
	{
		if (PlayerPrefs.HasKey(keySession))
		{
			string buffer = PlayerPrefs.GetString(keySession);
			
			levelStatus = calvovo.Parse.IntArray(buffer, GoMission.missionCount);
		}
		else
		{
			levelStatus = new int[GoMission.missionCount];
			levelStatus[25]=1;
			levelStatus[50]=1;
			levelStatus[75]=1;
			levelStatus[100]=1;
			levelStatus[125]=1;
			levelStatus[150]=1;
			levelStatus[175]=1;
			levelStatus[200]=1;
			levelStatus[225]=1;
			SaveInfo();
		}
	}
	
	public void SaveInfo() 
	{
		PlayerPrefs.SetString(keySession, calvovo.Serialize.IntArray(levelStatus));
	}
	
	
	public void SetStatus(int level, int status)
	{
		int lastStatus= levelStatus[level];
		if (status>lastStatus)
		levelStatus[level]=status;
		SaveInfo();
	}
	
	public int  GetNextMission()
	{
		//find 1st 0 level
		for (int i =0;i<GoMission.missionCount;++i)
			if (levelStatus[i]==0) return i;
		return -1;
		
	}
}
