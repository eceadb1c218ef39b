namespace BlastBall {
/// <summary>
/// One orb slot of a square, or the orb to place next (no square, index -1). Index is the orb's
/// own place in its square and does not follow rotation.
///
/// A row changes its orbs in two steps. Table marks each orb with SetNextState and UpdateState()
/// makes the change at once for the game, so the next search sees it. The orb keeps showing its
/// old state (the Get... methods and type) until the timed event of that change calls
/// UpdateState(change). If the timed event brings another change, as the second tutorial shows
/// its colour change as an upgrade, that change comes on top.
/// </summary>
public class Orb : OrbInfo {
	/// <summary>
	/// Turns a new bomb counts down before it explodes.
	/// </summary>
	public const int BombTurns = 5;

	/// <summary>
	/// Changes marked and not yet brought in by their timed event.
	/// </summary>
	public int eventsCount;

	private Square owner;
	private int index;
	private AppEventType nextState;
	/// <summary>
	/// The state the game already plays with while the orb still shows the old one; null when the
	/// two are the same. lastState is the change that led to it.
	/// </summary>
	private OrbInfo last;
	private AppEventType lastState;
	private bool modified = true;

	public Orb(Square owner, int index) {
		this.owner = owner;
		this.index = index;
	}

	private OrbInfo Current {
		get { return (last != null ? last : this); }
	}

	public int SquareId {
		get { return (owner != null ? owner.id : -1); }
	}

	public int Index {
		get { return index; }
	}

	public override OrbType Type {
		get { return Current.type; }
	}

	public override bool HasBomb {
		get { return Current.feature == OrbFeature.Bomb; }
	}

	public override bool IsScrewed {
		get { return Current.feature == OrbFeature.Screw; }
	}

	public int Counter {
		get { return Current.counter; }
	}

	public bool IsEmpty {
		get { return Current.type == OrbType.None; }
	}

	public bool IsGray {
		get { return Current.type == OrbType.Gray; }
	}

	public bool IsNormal {
		get { return Current.feature == OrbFeature.None; }
	}

	public bool IsSpecial {
		get { return Current.feature == OrbFeature.Special; }
	}

	// The state as shown.
	public OrbType GetOrbType() {
		return type;
	}

	public OrbFeature GetFeature() {
		return feature;
	}

	public int GetCounter() {
		return counter;
	}

	public bool GetIsNormal() {
		return feature == OrbFeature.None;
	}

	public bool GetIsSpecial() {
		return feature == OrbFeature.Special;
	}

	/// <summary>
	/// Set when the shown state changes, until the view calls DidUpdate.
	/// </summary>
	public bool WasModified {
		get { return modified; }
	}

	public void DidUpdate() {
		modified = false;
	}

	public void Copy(OrbInfo orb) {
		SetState(orb.type, orb.feature, orb.counter);
	}

	public void Reset() {
		SetState(OrbType.None, OrbFeature.None, 0);
	}

	/// <summary>
	/// Reads a layout digit as the orb type number: '0' empty, '1' black, '2' white.
	/// </summary>
	public void Set(char c) {
		Set((OrbType)(c - '0'), OrbFeature.None);
	}

	public void Set(OrbType type, OrbFeature feature) {
		SetState(type, feature, (feature == OrbFeature.Bomb ? BombTurns : 0));
	}

	public void SetNextState(AppEventType state) {
		nextState = state;
		eventsCount++;
	}

	/// <summary>
	/// Makes the marked change for the game; the orb shows it once its timed event comes.
	/// </summary>
	public bool UpdateState() {
		if (nextState == AppEventType.None) {
			return false;
		}
		if (last == null) {
			last = new OrbInfo(this);
		}
		last.Apply(nextState);
		lastState = nextState;
		nextState = AppEventType.None;
		return true;
	}

	/// <summary>
	/// Brings in a change, for the game and on show, and tells whether anything changed.
	/// </summary>
	public bool UpdateState(AppEventType state) {
		if (eventsCount > 0) {
			eventsCount--;
		}
		if (last == null) {
			bool changed = Apply(state);
			modified |= changed;
			return changed;
		}
		bool lastChanged = (state == lastState || last.Apply(state));
		OrbInfo played = last;
		last = null;
		lastState = AppEventType.None;
		SetState(played.type, played.feature, played.counter);
		return lastChanged;
	}

	/// <summary>
	/// Adds delta to the bomb counter: -1 each turn, +1 when a turn is taken back.
	/// </summary>
	public void UpdateCounter(int delta) {
		counter += delta;
		if (last != null) {
			last.counter += delta;
		}
		modified = true;
	}

	/// <summary>
	/// Sets the shown state, and the one the game plays with, so a change still waiting for its
	/// timed event does not undo this one.
	/// </summary>
	private void SetState(OrbType type, OrbFeature feature, int counter) {
		this.type = type;
		this.feature = feature;
		this.counter = counter;
		if (last != null) {
			last.type = type;
			last.feature = feature;
			last.counter = counter;
		}
		modified = true;
	}
}
}
