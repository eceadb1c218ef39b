/*
 * Holds one player's progress (score, level group with three mission counters, last play date with
 * a day streak, play statistics) and a session tick used to decide which of two copies is newer.
 * ToString writes "{sessionId;score;levelInfo;{year,month,day,streak};{stats}}" and the string
 * constructor reads the same fields back by position. Missing fields default to zero or an empty
 * string. Mission progress is checked against the Missions.info table, three entries per level
 * group, and finishing all three missions moves the status to the next group.
 */
using UnityEngine;
using calvovo;

public class AccStatus {
    long sessionId;	// used as session identifier, to determine if locally saved status is older than the one provided by backend
	public int score;
	public int levelGroup;
    public int[] missionStatus; // 3 ints - a status for each level's mission
    public System.DateTime lastGame;
    public int consecutiveDays;
    public int boosts;
    public int games;
    public int rows;
    public int squareTurns;
    public int ubersCreated;
    public bool justAdvanced;
    /// <summary>
    /// When true, parsing a stored date also advances or resets the consecutive-day streak.
    /// </summary>
    bool isCurrent;

    public AccStatus(string info, bool current = false) {
        isCurrent = current;
        string[] parts = Serialize.GetParts(info, ';');
        // Fields are taken by position; a shorter string leaves the later ones at zero or empty,
        // which is how zero and zeroCurrent get blank statuses.
        sessionId = parts.Length > 0 ? Parse.Long(parts[0]) : 0;
        score = parts.Length > 1 ? Parse.Int(parts[1]) : 0;
        LevelInfo = parts.Length > 2 ? Parse.Int(parts[2]) : 0;
        SetDateInfo(parts.Length > 3 ? parts[3] : string.Empty);
        Stats = parts.Length > 4 ? parts[4] : string.Empty;
    }

    public static AccStatus zero {
        get {
            return new AccStatus(string.Empty, false);
        }
    }

    public static AccStatus zeroCurrent {
        get {
            return new AccStatus(string.Empty, true);
        }
    }

    public string DateInfo {
        get {
            return "{" + lastGame.Year + ',' + lastGame.Month + ',' + lastGame.Day + ',' + consecutiveDays + '}';
        }
    }

    void SetDateInfo(string info) {
        // Strings under four characters give 2014-01-01 with a zero streak, and the streak is not
        // updated on this path even for a current status.
        if(info == null || info.Length < 4) {
            lastGame = new System.DateTime(2014, 1, 1);
            consecutiveDays = 0;
        }
        else {
            string[] parts = Serialize.GetParts(info, ',');
            lastGame = new System.DateTime(parts.Length > 0 ? Parse.Int(parts[0]) : 2014, parts.Length > 1 ? Parse.Int(parts[1]) : 1, parts.Length > 2 ? Parse.Int(parts[2]) : 1);
            consecutiveDays = parts.Length > 3 ? Parse.Int(parts[3]) : 0;
            if(isCurrent) {
                UpdateConsecutiveDays();
            }
        }
    }

    /// <summary>
    /// Compares calendar days of lastGame with now. Example: last game on the 5th, now the 6th
    /// gives streak +1; now the 8th resets it to 0; the same day leaves it. lastGame then becomes
    /// now, so a second call on the same day changes nothing.
    /// </summary>
    public void UpdateConsecutiveDays() {
        System.DateTime tomorrow = lastGame.AddDays(1);
        System.DateTime now = System.DateTime.Now;
        if (lastGame.Year == now.Year && lastGame.Month == now.Month && lastGame.Day == now.Day) {
            // same day - do nothing
        }
        else if(tomorrow.Year == now.Year && tomorrow.Month == now.Month && tomorrow.Day == now.Day) {
            consecutiveDays++;
        }
        else {
            consecutiveDays = 0;
        }
        lastGame = now;
    }
	
    /// <summary>
    /// Packs the level group and three mission counters as group*1000000 + m0*10000 + m1*100 + m2.
    /// Example: group 2 with missions 5, 12, 3 gives 2051203, and the setter splits it back. Each
    /// counter must stay within 0..99 or it bleeds into its neighbour.
    /// </summary>
    public int LevelInfo {
        get {
            int missionInfo = missionStatus[0] * 10000 + missionStatus[1] * 100 + missionStatus[2];
			return levelGroup * 1000000 + missionInfo;
        }
        set {
            levelGroup = value / 1000000;
            missionStatus = new int[3];
            missionStatus[0] = (value / 10000) % 100;
            missionStatus[1] = (value / 100) % 100;
            missionStatus[2] = value % 100;
        }
    }

    public string Stats {
        get {
            return '{' + boosts.ToString() + ',' + games + ',' + rows + ',' + squareTurns + ',' + ubersCreated + '}';
        }
        set {
            // Null or strings of two characters or fewer leave all five counters at 0.
            string[] parts = value != null && value.Length > 2 ? Serialize.GetParts(value, ',') : new string[0]; 
            boosts = parts.Length > 0 ? Parse.Int(parts[0]) : 0;
            games = parts.Length > 1 ? Parse.Int(parts[1]) : 0;
            rows = parts.Length > 2 ? Parse.Int(parts[2]) : 0;
            squareTurns = parts.Length > 3 ? Parse.Int(parts[3]) : 0;
            ubersCreated = parts.Length > 4 ? Parse.Int(parts[4]) : 0;
        }
    }

	public bool MissionCompleted(int i) {
       	// i is 0..2 and indexes the current group's three rows in Missions.info.
       	return missionStatus[i] >= Missions.info[levelGroup * 3 + i].goal; 
    }

    /// <summary>
    /// Setting a counter can complete its mission. When all three are complete the group advances,
    /// counters restart at 0 and justAdvanced stays set until ResetMissions clears it.
    /// </summary>
    public void SetMissionStatus(int mission, int status) {
        missionStatus[mission] = status;
        if (MissionCompleted(mission)) {
            AppController.Default.AddCompletedMission(levelGroup * 3 + mission);
            if (MissionCompleted(0) && MissionCompleted(1) && MissionCompleted(2)) {
                // advance to next level group
                justAdvanced = true;
                levelGroup++;
                missionStatus = new int[3];	// reset mission status
            }
        }
    }

    public void ResetMissions() {
        justAdvanced = false;
        int firstMission = levelGroup * 3;
        for (int i = 0; i < 3; i++) {
            // Only missions flagged reset that have not reached their goal go back to 0; completed
            // ones keep their progress.
            if (Missions.info[firstMission + i].reset && missionStatus[i] < Missions.info[firstMission + i].goal) {
                missionStatus[i] = 0;
            }
        }
    }

    public int MaxLevel {
        get {
            // MaxLevel is set by the highest completed mission, Levels by how many are complete.
            // Example: group 1 with only mission 2 done gives MaxLevel 6 but Levels 4.
            return levelGroup * 3 + (MissionCompleted(2) ? 3 : (MissionCompleted(1) ? 2 : (MissionCompleted(0) ? 1 : 0)));
        }
    }

    public int Levels {
        get {
            return levelGroup * 3 + (MissionCompleted(2) ? 1 : 0) + (MissionCompleted(1) ? 1 : 0) + (MissionCompleted(0) ? 1 : 0);
        }
    }

    /// <summary>
    /// Does what MaxLevel does on a packed LevelInfo value without an instance: the last two digits
    /// are mission 2, the middle pair mission 1, and missionInfo/10000 mission 0.
    /// </summary>
    public static int GetMaxLevel(int levelInfo) {
        int levelGroup = levelInfo / 1000000;
        int missionLevel = levelGroup * 3;
        int missionInfo = levelInfo % 1000000;
        if(missionInfo % 100 >= Missions.info[missionLevel + 2].goal)
            return missionLevel + 3;
        else if(missionInfo / 100 % 100 >= Missions.info[missionLevel + 1].goal)
            return missionLevel + 2;
        else if(missionInfo / 10000 >= Missions.info[missionLevel].goal)
            return missionLevel + 1;

        return missionLevel;
    }

    public void UpdateSessionId() {
        sessionId = System.DateTime.Now.Ticks;
    }

    public string SessionId {
        get {
            return sessionId.ToString();
        }
    }

    /// <summary>
    /// A smaller session tick means this status was saved earlier.
    /// </summary>
    public bool IsOlderThan(AccStatus status) {
        return sessionId < status.sessionId;
    }

    /// <summary>
    /// The same field order the string constructor reads.
    /// </summary>
    public override string ToString() {
        return '{' + SessionId + ';' + score + ';' + LevelInfo + ';' + DateInfo + ';' + Stats + '}';
    }
}
