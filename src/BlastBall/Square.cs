namespace BlastBall {
/// <summary>
/// A 2x2 block of orbs on one cell of the 4x4 board. Slots run 0 top-left, 1 top-right,
/// 2 bottom-left, 3 bottom-right. Each orb keeps its index while the square turns; rotation
/// counts clockwise quarter turns from the start.
/// </summary>
public class Square {
	public enum State { Normal, Selected, Blocked, ScrewBlocked }

	/// <summary>
	/// [rotation, orb index] gives the slot the orb is in. One clockwise turn moves slot 0 to 1,
	/// 1 to 3, 3 to 2 and 2 to 0.
	/// </summary>
	public static readonly int[,] ReverseOrbRotation = new int[4, 4] {
		{ 0, 1, 2, 3 },
		{ 1, 3, 0, 2 },
		{ 3, 2, 1, 0 },
		{ 2, 0, 3, 1 }
	};

	/// <summary>
	/// Power square types, indexed by type then feature of the four equal orbs: 1 black, 2 white,
	/// 3 special black, 4 special white, 5 gray.
	/// </summary>
	private static readonly int[,] PowerSquareTypes = new int[4, 2] {
		{ 0, 0 },
		{ 1, 3 },
		{ 2, 4 },
		{ 5, 0 }
	};

	internal readonly int id;
	/// <summary>
	/// The cell on the 4x4 board; null until the square is first placed.
	/// </summary>
	public Position position;
	/// <summary>
	/// The direction of this square's last slide; it may not slide straight back.
	/// </summary>
	public Direction lastMove = Direction.None;
	public int rotation;
	/// <summary>
	/// Tells the view to read the four orbs again, after the orbs changed slots.
	/// </summary>
	public bool shouldReset;

	private Orb[] orbs;
	private State state;
	private State previousState;
	/// <summary>
	/// Turns in a row this square has been a power square.
	/// </summary>
	private int powerTurns;

	public Square(int id) {
		this.id = id;
		orbs = new Orb[4];
		for (int i = 0; i < 4; i++) {
			orbs[i] = new Orb(this, i);
		}
	}

	/// <summary>
	/// Empties the square and sets it back as new; its position stays.
	/// </summary>
	public void Reset() {
		foreach (Orb orb in orbs) {
			orb.Reset();
		}
		rotation = 0;
		lastMove = Direction.None;
		state = previousState = State.Normal;
		powerTurns = 0;
		shouldReset = true;
	}

	public void PlaceAt(Position pos) {
		position = pos;
	}

	/// <summary>
	/// Turns the square clockwise count quarter turns; a negative count turns it back.
	/// </summary>
	public void Rotate(int count) {
		rotation = ((rotation + count) % 4 + 4) % 4;
		shouldReset = true;
	}

	/// <summary>
	/// The orb in a slot. Turning back the square's rotation maps the slot to the orb's index.
	/// </summary>
	public Orb GetOrb(int slot) {
		return orbs[ReverseOrbRotation[(4 - rotation) % 4, slot]];
	}

	public Orb GetIndexOrb(int orbIndex) {
		return orbs[orbIndex];
	}

	public State GetState() {
		return state;
	}

	public void ChangeStateTo(State newState) {
		previousState = state;
		state = newState;
	}

	public void RevertStateBack() {
		state = previousState;
	}

	public bool IsBlocked {
		get { return state == State.Blocked; }
	}

	/// <summary>
	/// A square holding a screwed orb can neither slide nor turn.
	/// </summary>
	public bool IsScrewed {
		get {
			foreach (Orb orb in orbs) {
				if (orb.IsScrewed) {
					return true;
				}
			}
			return false;
		}
	}

	public int CountOrbs() {
		int count = 0;
		foreach (Orb orb in orbs) {
			if (!orb.IsEmpty) {
				count++;
			}
		}
		return count;
	}

	public bool HasOrbs() {
		return CountOrbs() > 0;
	}

	public bool HasUberOrb() {
		foreach (Orb orb in orbs) {
			if (orb.IsGray) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Four identical orbs make a power square: 1 black, 2 white, 3 special black, 4 special white,
	/// 5 gray, 0 none. The once-a-turn check passes the game, which also counts the turns in a row
	/// the square keeps its power, for the HoldSquare3Turns mission.
	/// </summary>
	public int GetPowerSquareType(GameSession game) {
		int type = 0;
		Orb first = orbs[0];
		bool equal = true;
		foreach (Orb orb in orbs) {
			if (orb.Type != first.Type || orb.IsNormal != first.IsNormal || orb.IsSpecial != first.IsSpecial) {
				equal = false;
			}
		}
		if (equal && (first.IsNormal || first.IsSpecial)) {
			type = PowerSquareTypes[(int)first.Type, (first.IsSpecial ? 1 : 0)];
		}
		if (game != null) {
			powerTurns = (type > 0 ? powerTurns + 1 : 0);
			if (powerTurns >= 3) {
				game.DidCompleteMission(MissionType.HoldSquare3Turns);
			}
		}
		return type;
	}
}
}
