using UnityEngine;

/// <summary>
/// One slot of the mission path (WavyScrollScript), standing for the mission at Index: its number and
/// an icon of its status (GoSession.levelStatus). A tap on the slot opens that mission
/// (WavyScrollScript.DidTapSlot); the slot is an aMenuElement, so it needs a BoxCollider on the
/// interface layer.
/// </summary>
public class MissionSlotScript : aMenuElement {

	public TextMesh numberLabel;
	public aStateSprite statusIcon;

	private int index;
	private int shownIndex = -1;

	/// <summary>
	/// The scroll sets this each time it moves; the slot redraws only when it stands for another
	/// mission.
	/// </summary>
	public int Index {
		set {
			index = value;
			Refresh(false);
		}
	}

	/// <summary>
	/// refresh redraws even if the slot still shows the same mission, for a changed status.
	/// </summary>
	public void Refresh(bool refresh) {
		if (index == shownIndex && !refresh) {
			return;
		}
		shownIndex = index;

		numberLabel.text = (index + 1).ToString();
		statusIcon.SetSprite(GoSession.main.levelStatus[index]);
	}

	public override void DidRelease(bool inside) {
		if (inside) {
			WavyScrollScript.main.DidTapSlot(index);
		}
	}
}
