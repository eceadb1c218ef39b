/*
 * Checks single screen parts: language labels, fades, sprite packs, the overlay, counters, the
 * score count, the mission tree, the time bar, the boost menu and the sound bar. Most tests build
 * just the objects they need; the rest load AppScene or go to the main menu. Host.Run and
 * Host.Frame advance the clock, so each check comes after enough time for its transition to
 * finish.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ScreenPartsTests
	{
		public ScreenPartsTests()
		{
			Fresh.Start();
		}

		[Fact]
		public void ChoosingALanguageRelabelsARegisteredLabel()
		{
			GameObject go = new GameObject("title");
			TextMesh text = go.AddComponent<TextMesh>();
			aLanguageLabel label = go.AddComponent<aLanguageLabel>();
			label.type = LanguageScript.StringType.ButtonLabels;
			label.index = 2;
			// The label takes its text on the first frame.
			Host.Frame();
			Assert.Equal("Continue", text.text);
			LanguageScript.Language = LanguageScript.Languages.German;
			// No frame runs after the language change, so the relabel happens during the setter
			// itself.
			Assert.Equal("Weiter", text.text);
		}

		[Fact]
		public void AFadingMenuReachesItsAlphaAndAnEmptySpritePackShowsNothing()
		{
			GameObject menu = new GameObject("menu");
			SpriteRenderer sprite = menu.AddComponent<SpriteRenderer>();
			aMenuTransition transition = menu.AddComponent<aMenuTransition>();
			// The fade goes from 0 to 0.6 in 0.2 s; running 0.5 s lets it finish.
			transition.inTransition = new calvovo.aTransition { type = calvovo.TransitionType.Fade, duration = 0.2f, fromValue = 0f, toValue = 0.6f };
			transition.Show();
			Host.Run(0.5f);
			Assert.Equal(0.6f, sprite.color.a, 3);

			aSpritePack pack = menu.AddComponent<aSpritePack>();
			pack.sprites = new Sprite[0];
			// An index past an empty sprite list leaves the renderer with no sprite instead of
			// throwing.
			pack.Index = 3;
			Assert.Null(sprite.sprite);
		}

		[Fact]
		public void TheOverlayCallsBackOnceAndEachStyleShowsOnlyItsOwnTipAndButtons()
		{
			Fresh.ToMainMenu();
			OverlayScript overlay = OverlayScript.Default;
			Fresh.Calls calls = new GameObject("calls").AddComponent<Fresh.Calls>();
			// Calls receives the "Called" message when the overlay is hidden.
			overlay.Show(OverlayStyle.QuitGame, -4.8f, calls.gameObject, "Called");
			Host.Run(2f);
			// half of the tips are pictures
			for (int i = 0; i < 30 && !overlay.imageTips.Any(t => t.activeSelf); i++) {
				overlay.Switch(OverlayStyle.TipMessage);
				Host.Run(2f);
			}
			overlay.Switch(OverlayStyle.LanguageMessage);	// no ok button of the overlay's own
			Host.Run(2f);
			Assert.DoesNotContain(overlay.imageTips, t => t.activeSelf);
			Assert.False(overlay.okButton.gameObject.activeSelf);
			overlay.Hide();
			Host.Run(2f);
			// Despite all the switches, the callback runs only once, at Hide.
			Assert.Equal(1, calls.count);
		}

		[Fact]
		public void CountersScoresTheMissionTreeAndTheTimeBarShowWhatTheyWereSet()
		{
			GameObject icon = new GameObject("icon");
			icon.AddComponent<SpriteRenderer>();
			icon.AddComponent<aSpritePack>().sprites = new[] { new Sprite(), new Sprite() };
			CounterIconScript counter = new GameObject("counter").AddComponent<CounterIconScript>();
			counter.icon = icon.GetComponent<aSpritePack>();
			counter.Count = 2;
			counter.Level = 2;
			counter.Count = 3;
			counter.Level = 2;
			// After setting the count from 2 to 3 at level 2, exactly two child icons show sprite
			// 1.
			Assert.Equal(2, counter.GetComponentsInChildren<aSpritePack>().Count(i => i.Index == 1));

			GameObject scoreGo = new GameObject("score");
			TextMesh label = scoreGo.AddComponent<TextMesh>();
			ScoreScript score = scoreGo.AddComponent<ScoreScript>();
			score.Set(100, 1f);
			Host.Run(0.2f);
			// The reset during the count stops the count from going on toward 100, so the label
			// stays at "0".
			score.Reset(0);	// during the count
			Host.Run(1.5f);
			Assert.Equal("0", label.text);
			score.Set(100, 0.2f);	// the target before the reset
			Host.Run(0.5f);
			Assert.Equal("100", label.text);

			Application.LoadLevel(Scenes.App);
			Host.Frame();
			OverlayScript.Default.missionTree.Init(17);
			Assert.DoesNotContain(OverlayScript.Default.missionTree.bigOrbs, o => o.gameObject.activeSelf);
			TimeBarScript bar = TableScript.Default.timerBar;
			// Setting a negative time leaves the timer at 0.
			bar.Timer = 0f;
			bar.Timer = -1f;
			Assert.Equal(0f, bar.Timer);
		}

		/// <summary>The AppScene that the start builds, with boosts 0 to days unlocked.</summary>
		static IsButtonDelegate BoostMenu(int days)
		{
			Application.LoadLevel(Scenes.App);
			Host.Frame();
			// Setting this after the scene loads means boosts 0 to days count as unlocked.
			AccSession.CurrentStatus.consecutiveDays = days;
			return BoostMenuScript.Default;
		}

		[Fact]
		public void BoostsSelectedInTheBoostMenuGoToTheTable()
		{
			// Each button number is one more than the boost it selects.
			BoostMenu(3).DidReleaseButton(4);	// boost 3: Rewind
			AppController.Default.ShowGoTable();
			Assert.True(TableScript.Default.HasRewind());
		}

		[Fact]
		public void ALockedBoostOrASeventhIsNotSelected()
		{
			IsButtonDelegate boosts = BoostMenu(9);
			// Buttons 1 to 7 try boosts 0 to 6. The seventh is refused because six are already
			// selected, and the label shows message 2.
			for (int i = 1; i <= 7; i++)
				boosts.DidReleaseButton(i);
			Assert.False(BoostController.Default.IsSelected(6));
			Assert.Equal(LanguageScript.GetText(LanguageScript.StringType.BoostMessages, 2), BoostController.Default.descriptionLabel.text);

			boosts.DidReleaseButton(1);	// deselected: room for the seventh again
			AccSession.CurrentStatus.consecutiveDays = 5;
			// There is now room for it, but with 5 days boost 6 is locked, so it is still refused
			// and the label shows message 1.
			boosts.DidReleaseButton(7);
			Assert.False(BoostController.Default.IsSelected(6));
			Assert.Equal(LanguageScript.GetText(LanguageScript.StringType.BoostMessages, 1), BoostController.Default.descriptionLabel.text);
		}

		[Fact]
		public void DraggingTheSoundBarSetsTheVolumeThatTapAudioBackKeeps()
		{
			GameObject cam = new GameObject("camera");
			cam.transform.position = new Vector3(0f, 0f, -10f);
			// An orthographic size of 8 shows 16 units of height.
			cam.AddComponent<Camera>().orthographicSize = 8f;
			new GameObject("input").AddComponent<anInterfaceController>();
			new GameObject("sound").AddComponent<SoundController>();
			new GameObject("music").AddComponent<MusicController>();
			GameObject appGo = new GameObject("app");
			appGo.SetActive(false);	// not woken: its Awake starts the whole game
			AppController app = appGo.AddComponent<AppController>();
			app.objectCtrl = new GameObject("objects").AddComponent<ObjectController>();
			app.menus = new aMenu[10];

			GameObject bar = new GameObject("SoundBar");
			bar.layer = anInterfaceController.defaultLayerId;
			bar.AddComponent<BoxCollider>().size = new Vector3(5f, 1f, 0.1f);
			aScrollBar soundBar = bar.AddComponent<aScrollBar>();
			soundBar.index = 2;
			soundBar.knob = new GameObject("SoundKnob").transform;
			soundBar.knob.parent = bar.transform;
			// The drag below adds 0.25 to this 0.5, giving 0.75.
			soundBar.SetPos(0.5f);

			// 60 pixels a unit (960 pixels for 16 units): a drag of 60 pixels along the 4 units of the bar adds 0.25
			Host.Touch(TouchPhase.Began, new Vector2(320f, 480f));
			Host.Touch(TouchPhase.Moved, new Vector2(380f, 480f));
			Host.Touch(TouchPhase.Ended, new Vector2(380f, 480f));
			Host.Run(0.05f);
			Assert.Equal(0.75f, SoundController.Default.Volume, 3);
			// Across a bar running from -2 to 2, 0.75 places the knob at -2 + 0.75 × 4 = 1.
			Assert.Equal(1f, soundBar.knob.localPosition.x, 3);

			((IsButtonDelegate)app).DidReleaseButton(12);	// the audio menu's back button
			// The volume is stored under "sv" when the audio menu is left.
			Assert.Equal(0.75f, PlayerPrefs.GetFloat("sv"), 3);
		}
	}
}
