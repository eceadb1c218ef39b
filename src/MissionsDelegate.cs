/// <summary>
/// Answers mission-completion queries, accepts completion reports with an info value, and exposes
/// level and first-game flags.
/// </summary>
public interface MissionsDelegate {
	bool MissionCompleted(MissionType missionType);
	void DidCompleteMission(MissionType missionType, int info);
	int Levels {
		get;
	}
	int LevelGroup {
		get;
	}
	bool JustAdvanced {
		get;
	}
	bool FirstGame {
		get;
	}
}
