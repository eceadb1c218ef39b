/*
 * Keeps one active user's progress in a static session and persists it to PlayerPrefs under the
 * user's id as "name=currentStatus=savedStatus". SetUser saves the previous session, loads or
 * creates the new one, and asks the backend for that user's data. The reply arrives in
 * DidLoadInfo, which merges it, saves locally, pushes to the backend and reports score and levels
 * to the friends controller. DidUpdateInfo only refreshes the saved status. The static accessors
 * read the shared session, so SetUser or SetLocalUser must run before them.
 */
using UnityEngine;
using System;

public class AccSession {
    string userId;
    string userName;
    AccStatus currentStatus;
    AccStatus savedStatus;
    /// <summary>
    /// Shared by every static member; most of them dereference it without a null check.
    /// </summary>
    static AccSession current;

    public AccSession(string id, string name, AccStatus current, AccStatus saved) {
        userId = id;
        userName = name;
        currentStatus = current;
        savedStatus = saved;
    }

    static readonly string localId = "l22";
    /// <summary>
    /// -1 until SetUser runs, then 0 if a stored record was found or 1 if a new one was created.
    /// SetLocalUser leaves it unchanged. DidLoadInfo treats 1 as "no local history" and takes the
    /// server or local-user status.
    /// </summary>
    static int currentResult = -1;
    public static AccSession zero {
        get {
            return new AccSession(localId, LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 1), AccStatus.zeroCurrent, AccStatus.zero);
        }
    }

    static int Load(string id, string name) {
        string info = PlayerPrefs.GetString(id, string.Empty);
        // A record needs more than four characters and at least three '='-separated parts.
        // Otherwise a default record is created and written at once, so the next Load finds it.
        if (info.Length > 4) {
            string[] parts = info.Split('=');
            if (parts.Length > 2) {
                // Only the current status is parsed with the current flag, so its day streak is
                // advanced on load; the saved status keeps its stored dates.
                current = new AccSession(id, parts[0], new AccStatus(parts[1], true), new AccStatus(parts[2]));
                return 0;
            }
        }
        current = new AccSession(id, name, AccStatus.zero, AccStatus.zero);
        current.Save();
        return 1;
    }

    void Save() {
        // Stamping the current status with the present tick count before writing makes it compare
        // newer, through IsOlderThan, than any server status written earlier.
        currentStatus.UpdateSessionId();
        string info = userName + '=' + currentStatus + '=' + savedStatus;
        PlayerPrefs.SetString(userId, info);
    }

    public static void SetUser(string id, string name) {
        // Selecting the already active user returns early, so nothing is saved, reloaded or
        // requested from the backend.
        if (current != null && id == current.userId) 
            return;
        
        if (current != null)
            current.Save();
        currentResult = Load(id, name);

        aBackendController.main.LoadInfoForUser(id);
    }

    public static void SetLocalUser() {
        if (current != null)
            current.Save();
        Load(localId, LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 1));
    }

    public static void SaveLocally() {
        current.Save();
    }

    public static void SaveToBackend() {
        // The local profile id is never sent to the backend.
        if (current.userId != localId) {
            aBackendController.main.UpdateUserInfo(current.userId, current.userName, CurrentStatus.SessionId, current.savedStatus.SessionId, CurrentStatus.score, CurrentStatus.LevelInfo, CurrentStatus.DateInfo, CurrentStatus.Stats);
        }
    }

    public static void DidLoadInfo(string info) {
        // On a "9" reply a freshly created record (result 1) takes its current status from the
        // local profile's stored record, or an empty status if that record has fewer than two
        // parts.
        if (info == "9") {	// select level user - recovery session from local
            if (currentResult == 1) {
                string localinfo = PlayerPrefs.GetString(localId, string.Empty);
                if (localinfo.Length > 0) {
                    string[] parts = localinfo.Split('=');
                    current.currentStatus = new AccStatus(parts.Length > 1 ? parts[1] : string.Empty, true);
                }
            }
        }
        else {
            string[] parts = info.Split('=');
            if (parts.Length == 3) {
                string userId = parts[0]; // parts[1] is userName - do not process, we already have it on current
                if (userId == current.userId) {
                    AccStatus serverStatus = new AccStatus(parts[2]);
					// The server copy wins when the local record was just created or its session
					// tick is lower. The server status was parsed without the current flag, so its
					// streak is advanced explicitly, and saved status gets a separate parse so the
					// two never share an object.
					if (currentResult == 1 || CurrentStatus.IsOlderThan(serverStatus)) {
                        serverStatus.UpdateConsecutiveDays();
						current.currentStatus = serverStatus;
						current.savedStatus = new AccStatus(parts[2]);
                    }
                }
            }
        }
        // Runs for every reply, including malformed or foreign-user ones, so local save, backend
        // push and friends update always happen.
        current.Save();
        SaveToBackend();
        aFriendsController.main.SetUser(current.userId, current.userName, CurrentStatus.score, CurrentStatus.Levels, false);
    }

    /// <summary>
    /// The reply must be "id=name=status" for the active user; anything else is ignored.
    /// </summary>
    public static void DidUpdateInfo(string info) {
        string[] parts = info.Split('=');
        if (parts.Length == 3) {
            string userId = parts[0];
            if (userId == current.userId) {
                current.savedStatus = new AccStatus(parts[2]);
            }
        }
    }

    public static AccStatus CurrentStatus {
        get {
            return current.currentStatus;
        }
    }
    public static string UserId { 
        get {
            return current.userId;
        }
    }
    public static string UserName {
        get {
            return current.userName;
        }
    }
}
