/// <summary>
/// Packs a score, a coin count and ten small boost counts into one 64-bit code and unpacks them
/// back. Code stacks the score above the coins and those above the boost bits, and reading it with
/// the code constructor restores all three. UpdateScore only ever raises the score.
/// </summary>
public class GameSave {
	protected const ulong maxScore = (ulong)1 << 22;

	protected const ulong maxCoins = (ulong)1 << 24;

	protected const ulong maxBoosts = (ulong)1 << 15;
	protected uint score;
	protected uint coins;
	protected uint[] boosts;
	protected int currentLevel;
	protected bool[] completed;

	public GameSave(uint score, uint coins, uint[] boosts) {
		this.score = score;
		this.coins = coins;
		if (boosts == null) {
			this.boosts = new uint[10];
		} else {
			this.boosts = boosts;
		}
	}

	public GameSave(ulong code) {
		boosts = new uint[10];
		Code = code;
	}

	/// <summary>
	/// The first five boosts take one bit each and the last five two bits each, 15 bits in all,
	/// matching maxBoosts. Counts above 1 or 3 spill into the neighbouring boost.
	/// </summary>
	public ulong BoostCode {
		get {
			ulong boostCode = 0;
			for (int i = 0; i < 5; i++) {
				boostCode = boostCode * 2 + boosts[i];
			}
			for (int i = 0; i < 5; i++) {
				boostCode = boostCode * 4 + boosts[i + 5];
			}
			return boostCode;
		}
		set {
			ulong boostCode = value;
			for (int i = 4; i >= 0; i--) {
				boosts[5 + i] = (uint)(boostCode % 4);
				boostCode /= 4;
			}
			for (int i = 4; i >= 0; i--) {
				boosts[i] = (uint)(boostCode % 2);
				boostCode /= 2;
			}
		}
	}
	public ulong Code {
		get {
			// Coins must stay below 2^24 and score below 2^22, which keeps the code within 61
			// bits.
			return score * maxCoins * maxBoosts + (ulong)coins * maxBoosts + BoostCode;
		}
		set {
			BoostCode = value % maxBoosts;
			ulong code = value / maxBoosts;
			coins = (uint)(code % maxCoins);
			score = (uint)(code / maxCoins);
		}
	}

	public void UpdateScore(uint score) {
		if (this.score < score) {
			this.score = score;
		}
	}
	public void Save() {
	}

	public void Load() {
	}
}
