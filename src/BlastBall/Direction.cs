namespace BlastBall {
/// <summary>
/// A slide direction. Values: 0 None, 1 Up (line - 1), 2 Right (column + 1), 3 Down (line + 1),
/// 4 Left (column - 1). GetDirectionBetween gives -1 for a step along both axes, which is neither
/// None nor a standard direction.
/// </summary>
public class Direction {
	public static readonly Direction None = new Direction(0);
	public static readonly Direction Up = new Direction(1);
	public static readonly Direction Right = new Direction(2);
	public static readonly Direction Down = new Direction(3);
	public static readonly Direction Left = new Direction(4);

	private int value;

	public Direction(int value) {
		this.value = value;
	}

	public static Direction GetDirectionBetween(Position from, Position to) {
		int lines = to.line - from.line;
		int columns = to.column - from.column;
		if (lines == 0 && columns == 0) {
			return None;
		}
		if (columns == 0) {
			return (lines < 0 ? Up : Down);
		}
		if (lines == 0) {
			return (columns > 0 ? Right : Left);
		}
		return new Direction(-1);
	}

	public int GetValue() {
		return value;
	}

	public bool IsSameAs(Direction direction) {
		return value == direction.value;
	}

	/// <summary>
	/// Up and Down are opposite, and so are Left and Right: 1 and 3, 2 and 4.
	/// </summary>
	public bool IsOppositeOf(Direction direction) {
		return IsStandard && direction.value == (value + 1) % 4 + 1;
	}

	public bool IsStandard {
		get { return value >= 1 && value <= 4; }
	}

	public bool HasVerticalOrientation {
		get { return value == 1 || value == 3; }
	}

	/// <summary>
	/// One cell in this direction, as (line, column); (0,0) for a direction that is not standard.
	/// </summary>
	public Position Step {
		get {
			switch (value) {
				case 1: return new Position(-1, 0);
				case 2: return new Position(0, 1);
				case 3: return new Position(1, 0);
				case 4: return new Position(0, -1);
			}
			return Position.zero;
		}
	}
}
}
