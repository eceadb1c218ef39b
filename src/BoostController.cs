using UnityEngine;

/// <summary>
/// The boost menu's state: the boosts the player takes into the next game, kept in the account
/// through AppController.SetBoostSelected and handed to the table by AppController.TableReset, and
/// the description of the boost last tapped. Boost i (0-based) is unlocked once ConsecutiveDays is
/// at least i, as BoostMenuScript draws it, and at most six go into a game.
/// </summary>
public class BoostController : MonoBehaviour {

	const int maxSelected = 6;

	public TextMesh titleLabel;
	public TextMesh descriptionLabel;
	public BoostMessagesScript messages;

	public static BoostController Default;
	public BoostController() {
		Default = this;
	}

	public bool IsSelected(int index) {
		return AppController.Default.IsBoostSelected(index);
	}

	/// <summary>
	/// Selects or deselects boost index and describes it. A locked boost, or a seventh one, stays
	/// as it is and the menu says why.
	/// </summary>
	public void SelectBoost(int index) {
		titleLabel.text = LanguageScript.GetText(LanguageScript.StringType.Boosts, index);
		if (index > AppController.Default.ConsecutiveDays) {
			descriptionLabel.text = LanguageScript.GetText(LanguageScript.StringType.BoostMessages, 1);
			return;
		}

		if (IsSelected(index)) {
			AppController.Default.SetBoostSelected(index, false);
			BoostMenuScript.Default.boostSelection[index].End();
		} else if (SelectedCount() >= maxSelected) {
			descriptionLabel.text = LanguageScript.GetText(LanguageScript.StringType.BoostMessages, 2);
			return;
		} else {
			AppController.Default.SetBoostSelected(index, true);
			BoostMenuScript.Default.boostSelection[index].Begin();
		}
		descriptionLabel.text = LanguageScript.GetText(LanguageScript.StringType.BoostDescriptions, index);
	}

	private int SelectedCount() {
		int count = 0;
		for (int i = 0; i < BoostMenuScript.Default.boosts.Length; i++) {
			if (IsSelected(i)) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Takes the boosts off the menu; BoostMenuScript brings them back one by one.
	/// </summary>
	public void Show() {
		foreach (aButton2 boost in BoostMenuScript.Default.boosts) {
			boost.gameObject.SetActive(false);
		}
		BoostMenuScript.Default.ShowBoosts();
	}

	/// <summary>
	/// Stops the selection rings; BoostMenuScript.ShowBoost starts them again for the selected boosts.
	/// </summary>
	public void Reset() {
		foreach (BoostSelection2 selection in BoostMenuScript.Default.boostSelection) {
			selection.Reset();
		}
	}

	public void ClearDescription() {
		titleLabel.text = LanguageScript.GetText(LanguageScript.StringType.BoostMessages, 0);
		descriptionLabel.text = LanguageScript.GetText(LanguageScript.StringType.BoostMessages, 3);
	}

	/// <summary>
	/// Reached by name (aMenu.Show) once the boost menu is in place: its messages start.
	/// </summary>
	private void DidShowMenu() {
		messages.Begin();
	}
}
