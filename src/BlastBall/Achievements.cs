/*
 * Tracks one counter per achievement type and checks a set of counters against a target set.
 * Values can be built empty, copied from an array (extra entries dropped, missing ones zero), or
 * parsed from a digit string. CompareTo reports Completed when every tracked counter reaches the
 * target, Failed when the target's phase limit is used up first, and None otherwise.
 */
using UnityEngine;

namespace BlastBall {
public class Achievements {
	public enum AchievementType {
		PhaseCount,
		Score,
		TotalBonuses,
		LinesCreated,
		BlockedSquares,
		UberMarbles,
		BlackBonuses,
		BlackBonusesUsed,
		WhiteBonuses,
		WhiteBonusesUsed,
		Count
	}

	public enum Result {
		None,
		Completed,
		Failed
	}

	private int[] values;

	public Achievements() {
		values = new int[(int)AchievementType.Count];
	}
	public Achievements(int[] values) {
		this.values = new int[(int)AchievementType.Count];
		for (int i = 0; i < values.Length && i < this.values.Length; i++) {
			this.values[i] = values[i];
		}
	}
	/// <summary>
	/// Any non-digit character ends a number and one character is skipped after it. Example:
	/// "3,120,,7" gives 3, 120, 0, 7 and the rest 0. Minus signs are not read.
	/// </summary>
	public Achievements(string achievs) {
		int afterLastPos = 0;
		int i = 0;
		values = new int[(int)AchievementType.Count];
		while(i < (int)AchievementType.Count && afterLastPos < achievs.Length) {
			int val = 0;
			while(afterLastPos < achievs.Length && char.IsDigit(achievs[afterLastPos])) {
				val *= 10;
				// 48 is the character code of '0', turning a digit character into its value.
				val += achievs[afterLastPos]-48;
				afterLastPos++;
			}
			afterLastPos++;
			values[i] = val;
			i++;
		}
	}
	public int GetValue(AchievementType achievType) {
		return values[(int)achievType];
	}
	public void IncreaseValue(AchievementType achievType) {
		values[(int)achievType]++;
	}
	public void IncreaseValue(AchievementType achievType, int value) {
		values[(int)achievType] += value;
	}
	public void NextPhase() {
		IncreaseValue(AchievementType.PhaseCount);
	}
	public Result CompareTo(Achievements target) {
		// aici se verifica daca acest obiect are un obiectiv propus
		if (target == null) {
			return Result.None;
		}
		bool objective = true;
		// verifica daca cel putin un indice este 0, si il ignora (adica nu se efectueaza verificarea)
		// in caz contrar se verifica daca obiectivul este indeplinit
		for (AchievementType a = AchievementType.Score; (int)a < (int)AchievementType.Count; a++) {
			if (GetValue(a) < target.GetValue(a)) {
				objective = false;				
			}
		}
		if (objective) {
			return Result.Completed;
		}
		// Failure needs a positive phase limit in the target and this object having reached it
		// without meeting all goals.
		if (target.GetValue(AchievementType.PhaseCount) > 0 && GetValue(AchievementType.PhaseCount) >= target.GetValue(AchievementType.PhaseCount)) {
			return Result.Failed;
		}
		return Result.None;
	}
}
}
