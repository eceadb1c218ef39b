namespace BlastBall {
/// <summary>
/// A game event. GameSession keeps the undoable ones on EventStack for Rewind and queues the
/// others for the table to show. Setting OrbInfo keeps a copy of the orb as it is at that moment.
/// </summary>
public class AppEvent {
	private static IAppEventHandler handler;

	private AppEventType type;
	private OrbInfo orbInfo;
	private int orbSquare;
	private int orbIndex;

	public AppEvent(AppEventType type) {
		this.type = type;
	}

	/// <summary>
	/// The game session that takes timed events; the last one registered.
	/// </summary>
	public static IAppEventHandler Handler {
		get { return handler; }
	}

	public static void RegisterEventHandler(IAppEventHandler eventHandler) {
		handler = eventHandler;
	}

	public AppEventType Type {
		get { return type; }
	}

	public int Info { get; set; }

	public int Modifier { get; set; }

	public int SquareId { get; set; }

	public SquareMove Move { get; set; }

	/// <summary>
	/// An orb cell (8x8) for board effects; (-1,-1) for none.
	/// </summary>
	public Position Position { get; set; }

	public OrbInfo OrbInfo {
		get { return orbInfo; }
		set { orbInfo = (value != null ? new OrbInfo(value) : null); }
	}

	/// <summary>
	/// The orb the event is about, by its square and its index in that square.
	/// </summary>
	public void SetPosition(int squareId, int orbIndex) {
		orbSquare = squareId;
		this.orbIndex = orbIndex;
	}

	public int OrbSquare {
		get { return orbSquare; }
	}

	public int OrbIndex {
		get { return orbIndex; }
	}

	/// <summary>
	/// An event that changed an orb; Rewind copies the orb back from OrbInfo.
	/// </summary>
	public bool IsOrbEvent {
		get {
			switch (type) {
				case AppEventType.RemoveOrb:
				case AppEventType.PassOrb:
				case AppEventType.UpgradeOrb:
				case AppEventType.UpgradeOrb2:
				case AppEventType.UberUpgradeOrb:
				case AppEventType.UseSpecial:
				case AppEventType.ChangeOrbType:
				case AppEventType.UnscrewOrb:
				case AppEventType.DefuseBomb:
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// A move of the player's own; Rewind stops once it has undone one. Turning a square and
	/// changing a colour come from using a special, so they go back together with that use.
	/// </summary>
	public bool IsPlayerEvent {
		get {
			switch (type) {
				case AppEventType.PlaceOrb:
				case AppEventType.MoveSquare:
				case AppEventType.UseSpecial:
				case AppEventType.UnscrewOrb:
				case AppEventType.DefuseBomb:
					return true;
			}
			return false;
		}
	}

	public override string ToString() {
		return type + " orb " + orbSquare + "/" + orbIndex + " square " + SquareId + " info " + Info + " modifier " + Modifier + " at " + Position;
	}
}
}
