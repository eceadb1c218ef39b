namespace BlastBall {
/// <summary>
/// One square's part in a slide: the square, its direction and how many cells it goes. endOfMove
/// marks the square where the push chain stopped (blocked, screwed, at the border or rejected).
/// </summary>
public class SquareMove {
	public int squareId;
	public Direction direction;
	public int distance;
	public bool endOfMove;

	public SquareMove(int squareId, Direction direction, int distance, bool endOfMove = false) {
		this.squareId = squareId;
		this.direction = direction;
		this.distance = distance;
		this.endOfMove = endOfMove;
	}

	/// <summary>
	/// The same square sent back the same distance, which undoes the move. Up (1) turns into Down
	/// (3) and Right (2) into Left (4).
	/// </summary>
	public SquareMove Opposite() {
		return new SquareMove(squareId, new Direction((direction.GetValue() + 1) % 4 + 1), distance, endOfMove);
	}
}
}
