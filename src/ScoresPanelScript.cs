/*
 * Builds and scrolls a list of score rows under scrollCamera. Enable turns the panel on or off,
 * Reset rebuilds the rows for the current style, AddEntry stacks each new row entrySpace lower,
 * and VerifyOffset keeps scrolling inside the list. Scrolling needs Show, Enable(true) and one of
 * three menu scenes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrollable leaderboard: style 1 lists friends' scores and style 2 the leaderboard's or local ones. Buttons are
/// indexed from 0, so button style-1 is the lit one.
/// </summary>
public class ScoresPanelScript : aCameraScroll, IsStateButtonDelegate {

	public ScoreEntryScript scoreEntry;
	private List<ScoreEntryScript> entriesList = new List<ScoreEntryScript>();
	public float entrySpace = 0.5f;
	public float entryTop = 0f;
	public TextMesh fbLoginButton;
	private bool canScroll, willAppear;

	public aButton2[] leaderboardButtons;
	private int style = -1;

	/// <summary>
	/// Pressing a different button makes its index the style and rebuilds the list; pressing the
	/// current one does nothing.
	/// </summary>
	void IsStateButtonDelegate.DidPressButton(int index, int currentState) {
		if (style != index) {
			style = index;
			Reset();
		}
	}

	void IsStateButtonDelegate.DidReleaseButton(int index, int currentState) {

	}

	/// <summary>
	/// AddEntry places rows by entriesList.Count, so Clear must empty the list before a rebuild.
	/// </summary>
	public void Clear() {
		for (int j = 0; j < entriesList.Count; j++) {
			Destroy(entriesList[j].gameObject);
			entriesList[j] = null;
		}
		entriesList.Clear();
		scrollElements.Clear();
		fbLoginButton.gameObject.SetActive(false);
		Offset = Vector3.zero;
	}

	public ScoreEntryScript AddEntry() {
		ScoreEntryScript entry = Instantiate(scoreEntry) as ScoreEntryScript;
		entry.transform.parent = scrollCamera.transform;
		// Subtracting offset.y cancels the current scroll: with entryTop 0, entrySpace 0.5 and
		// offset 0, the third row sits at y -1.
		entry.transform.localPosition = new Vector3(0, entryTop - offset.y - entriesList.Count * entrySpace, 20);
		entriesList.Add(entry);
		scrollElements.Add(new ScrollElement(entry.transform));
		return entry;
	}
	
	public override void DidPress(bool inside) {
		if (inside && canScroll) {
			isScrolling = true;
		}
	}
	
	protected override void VerifyOffset() {
		if (offset.x != 0) {
			offset.x = 0;
			acceleration.x = 0;
		}
		// The upper limit is the list height plus half a row, minus the view: 10 rows at spacing
		// 0.5 in a view of 3 give 2.25. A short list yields a negative limit, which the next check
		// raises to 0.
		if (offset.y > entrySpace * (entriesList.Count + 0.5f) - scrollArea.bounds.size.y) {
			offset.y = entrySpace * (entriesList.Count + 0.5f) - scrollArea.bounds.size.y;
			acceleration.y = 0;
		}
		if (offset.y < 0) {
			offset.y = 0;
			acceleration.y = 0;
		}
	}

	public void Show() {
		willAppear = true;
	}
	public void Hide() {
		willAppear = false;
	}
	public void Enable(bool enabled) {
		canScroll = enabled && willAppear 
					&& (AppController.Default.CurrentScene == AppController.AppScene.MainMenu || AppController.Default.CurrentScene == AppController.AppScene.MainMenuWithScores 
					|| AppController.Default.CurrentScene == AppController.AppScene.ClassicEndMenu);

		if (!enabled) {
			Clear();
			scrollCamera.gameObject.SetActive(false);
		}
		else {
			// Any style outside 1 and 2, including the initial -1, falls back to 2.
			if (style < 1 || style > 2) {
				style = 2; // default
			}
			Reset();
			scrollCamera.gameObject.SetActive(true);
			scrollBounds = scrollArea.bounds;
			ResetCamera();
		}
	}

	public void Refresh() {
		if (canScroll) {
			Reset();
		}
	}

	private void Reset() {
		for (int c = 0; c < leaderboardButtons.Length; c++) {
			if (c == style-1) {
				leaderboardButtons[c].SetState(1);
			}
			else {
				leaderboardButtons[c].SetState(0);
			}
		}

		Clear();
		if (style == 1) {
			if (aFacebookController.main.IsLoggedIn) {
				fbLoginButton.gameObject.SetActive(false);
				aFriendsController.aPlayerInfo[] info = aFriendsController.main.GetLeaderboard();
				for (int c = 0; c < info.Length; c++) {
					ScoreEntryScript entry = AddEntry();
					// Friend levels go through integer division by 18, so 40 becomes 2.
					entry.Init(c+1, info[c].name, info[c].score, info[c].level / 18);
				}
			}
			else {
				fbLoginButton.gameObject.SetActive(true);
			}
		}
		else {
			fbLoginButton.gameObject.SetActive(false);
			// The leaderboard's scores once loaded, else the local ones: "name;value" records
			// joined by '*', with a default list when nothing is saved.
			string data = AppController.Default.gcScores.Length > 0 ? AppController.Default.gcScores : PlayerPrefs.GetString(AppController.keyLocalScores, "Our heroes;100000*----------------;90000*Threes!;80000*Zengrams;70000*Hoplite;60000*100 Rogues;50000*Blockwick;40000*Trainyard;30000*Drop7;20000*Aqueduct;10000");
			if (data.Length < 0) {
				return;
			}
			string[] scores = data.Split('*');
			// The rank comes from the record's position, so skipped records leave gaps in the
			// numbering.
			for (int c = 0; c < scores.Length; c++) {
				if (scores[c].Length > 2) {
					string[] nameScore = scores[c].Split(';');
					if (nameScore.Length == 2) {
						ScoreEntryScript entry = AddEntry();
						int score = calvovo.Parse.Int(nameScore[1]);
						// The stored value holds the score times ten plus the level: 123457 gives
						// score 12345 and level 7.
						entry.Init(c+1, nameScore[0], score / 10, score % 10);
					}
				}
			}
		}
	}
}
