namespace BlastBall {
/// <summary>
/// What a slot holds: the orb type, its feature and, for a bomb, the turns left on its counter.
/// Events keep an OrbInfo copy of an orb as it was, which Rewind copies back into the orb.
/// </summary>
public class OrbInfo {
	public OrbType type;
	internal OrbFeature feature;
	internal int counter;

	public OrbInfo() {
	}

	public OrbInfo(OrbInfo orb) {
		type = orb.type;
		feature = orb.feature;
		counter = orb.counter;
	}

	/// <summary>
	/// Gray (the uber orb) matches black and white as well as itself. None matches nothing, so a
	/// run never starts on an empty slot.
	/// </summary>
	public static bool TypesMatch(OrbType a, OrbType b) {
		if (a == OrbType.None || b == OrbType.None) {
			return false;
		}
		return a == b || a == OrbType.Gray || b == OrbType.Gray;
	}

	public virtual OrbType Type {
		get { return type; }
	}

	public virtual bool HasBomb {
		get { return feature == OrbFeature.Bomb; }
	}

	public virtual bool IsScrewed {
		get { return feature == OrbFeature.Screw; }
	}

	/// <summary>
	/// Applies one change and tells whether it changed anything. A passed orb stays but loses its
	/// feature, an upgraded one turns special, an uber upgrade turns it gray. Only a regular black
	/// or white orb changes colour, and using, unscrewing or defusing needs the matching feature.
	/// </summary>
	internal bool Apply(AppEventType change) {
		OrbType newType = type;
		OrbFeature newFeature = feature;
		bool colored = (type == OrbType.Black || type == OrbType.White);
		switch (change) {
			case AppEventType.RemoveOrb:
				newType = OrbType.None;
				newFeature = OrbFeature.None;
				break;
			case AppEventType.PassOrb:
				newFeature = OrbFeature.None;
				break;
			case AppEventType.UpgradeOrb:
				if (colored) {
					newFeature = OrbFeature.Special;
				}
				break;
			case AppEventType.UberUpgradeOrb:
				if (type != OrbType.None) {
					newType = OrbType.Gray;
					newFeature = OrbFeature.None;
				}
				break;
			case AppEventType.ChangeOrbType:
				if (colored && feature == OrbFeature.None) {
					newType = (type == OrbType.Black ? OrbType.White : OrbType.Black);
				}
				break;
			case AppEventType.UseSpecial:
				if (feature == OrbFeature.Special) {
					newFeature = OrbFeature.None;
				}
				break;
			case AppEventType.UnscrewOrb:
				if (feature == OrbFeature.Screw) {
					newFeature = OrbFeature.None;
				}
				break;
			case AppEventType.DefuseBomb:
				if (feature == OrbFeature.Bomb) {
					newFeature = OrbFeature.None;
				}
				break;
		}
		bool changed = (newType != type || newFeature != feature);
		type = newType;
		feature = newFeature;
		if (feature != OrbFeature.Bomb) {
			counter = 0;
		}
		return changed;
	}
}
}
