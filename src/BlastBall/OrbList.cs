using System.Collections.Generic;

namespace BlastBall {
/// <summary>
/// The orbs to place in one game, one a turn. A game has 25, or 35 with the extra balls boost.
/// The tutorials play fixed lists that fit their board layouts.
/// </summary>
public class OrbList {
	public const int Orbs = 25;
	public const int ExtraOrbs = 10;
	/// <summary>
	/// One orb in this many comes with a screw, and one in this many with a bomb.
	/// </summary>
	public const int FeatureChance = 20;

	/// <summary>
	/// In Orb.Set digits. The first tutorial's placed orbs, black, white, black, each set up the
	/// row its next slide blasts; the second tutorial's black orb blasts its first row.
	/// </summary>
	private const string Tutorial1 = "1212121212121212121212121";
	private const string Tutorial2 = "12";

	private List<OrbInfo> orbs = new List<OrbInfo>();

	public int CurrentLength {
		get { return orbs.Count; }
	}

	/// <summary>
	/// The orb of a turn as a new Orb, or null once the list has run out.
	/// </summary>
	public Orb GetOrb(int turn) {
		if (turn < 0 || turn >= orbs.Count) {
			return null;
		}
		Orb orb = new Orb(null, -1);
		orb.Copy(orbs[turn]);
		return orb;
	}

	/// <summary>
	/// A tutorial's list.
	/// </summary>
	public void Reset(GameMode mode) {
		string digits = (mode == GameMode.ClassicTutorial2 ? Tutorial2 : Tutorial1);
		orbs.Clear();
		foreach (char c in digits) {
			Orb orb = new Orb(null, -1);
			orb.Set(c);
			orbs.Add(orb);
		}
	}

	/// <summary>
	/// A new random list: black or white, now and then with a screw or a bomb.
	/// </summary>
	public void Reset(GameMode mode, bool extraOrbs) {
		System.Random random = new System.Random();
		orbs.Clear();
		int count = Orbs + (extraOrbs ? ExtraOrbs : 0);
		for (int i = 0; i < count; i++) {
			OrbType type = (random.Next(2) == 0 ? OrbType.Black : OrbType.White);
			int feature = random.Next(FeatureChance);
			Orb orb = new Orb(null, -1);
			orb.Set(type, (feature == 0 ? OrbFeature.Screw : feature == 1 ? OrbFeature.Bomb : OrbFeature.None));
			orbs.Add(orb);
		}
	}
}
}
