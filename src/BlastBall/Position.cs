namespace BlastBall {
/// <summary>
/// A place on the board as (line, column): a cell of the 4x4 square grid or of the 8x8 orb grid,
/// as the caller uses it. Positions compare by value, and null equals only null.
/// </summary>
public class Position {
	public static readonly Position zero = new Position(0, 0);

	public readonly int line;
	public readonly int column;

	public Position(int line, int column) {
		this.line = line;
		this.column = column;
	}

	public static bool operator ==(Position a, Position b) {
		if (ReferenceEquals(a, b)) {
			return true;
		}
		if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) {
			return false;
		}
		return a.line == b.line && a.column == b.column;
	}

	public static bool operator !=(Position a, Position b) {
		return !(a == b);
	}

	// Both coordinates must hold, so (2,-1) >= (0,0) is false.
	public static bool operator >=(Position a, Position b) {
		return a.line >= b.line && a.column >= b.column;
	}

	public static bool operator <=(Position a, Position b) {
		return a.line <= b.line && a.column <= b.column;
	}

	public static Position operator +(Position a, Position b) {
		return new Position(a.line + b.line, a.column + b.column);
	}

	public static Position operator *(Position a, int factor) {
		return new Position(a.line * factor, a.column * factor);
	}

	public override bool Equals(object obj) {
		return this == obj as Position;
	}

	public override int GetHashCode() {
		return line * 31 + column;
	}

	public override string ToString() {
		return "(" + line + "," + column + ")";
	}
}
}
