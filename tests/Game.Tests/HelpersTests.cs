/*
 * Checks the saved-record formats, timed callbacks and fades, mission progress and tutorial flags.
 * Each test starts from empty prefs and a new process, so whatever a test reads back from
 * PlayerPrefs was written earlier in that same test.
 */
using calvovo;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HelpersTests
	{
		public HelpersTests()
		{
			Fresh.Start();
		}

		[Fact]
		public void SavedRecordsReadBackAsAccStatusGoSessionAndASessionWriteThem()
		{
			// The record is parsed, written out and parsed again, so the next line checks that the
			// text survives a full round trip unchanged.
			AccStatus status = new AccStatus(new AccStatus("{635000000000000000;4321;2051203;{2015,3,7,4};{9,12,40,3,1}}").ToString());
			Assert.Equal("{635000000000000000;4321;2051203;{2015,3,7,4};{9,12,40,3,1}}", status.ToString());
			Assert.Equal(new[] { 5, 12, 3 }, status.missionStatus);
			// The rows come from the third number of the last group: 40.
			Assert.Equal(40, status.rows);

			new GameObject("GoSession").AddComponent<GoSession>().SetStatus(7, 3);
			Assert.DoesNotContain(";", PlayerPrefs.GetString("SessionInfo"));
			// This second GoSession has to load from the prefs written by the first one. It is a
			// separate object, so these values come only from the stored text.
			int[] levels = new GameObject("GoSession").AddComponent<GoSession>().levelStatus;
			Assert.Equal(250, levels.Length);
			Assert.Equal(new[] { 3, 1, 0 }, new[] { levels[7], levels[25], levels[26] });

			// aSession joins its fields with ';' after '>', two of them int arrays.
			string[] fields = new aSession().Serialize().Split('>')[1].Split(';');
			Assert.Equal(6, fields.Length);
			Assert.Equal(new int[10], Parse.IntArray(fields[5], 10));
			// Even a shorter record keeps the leading "0>" when it is written back.
			Assert.StartsWith("0>", new aSession("0>1;2;3").Serialize());	// "0": no earlier session
			Assert.NotNull(aSession.current);
		}

		[Fact]
		public void TimedCallbacksAndFadesRunOnceAndKeepTheirCallback()
		{
			int called = 0;
			// The callback is due after 0.5 s. Running 2 s still calls it only once.
			aBreeze.Callback(0.5f, () => called++);
			Host.Run(2f);
			Assert.Equal(1, called);

			ObjectController objects = new GameObject("objects").AddComponent<ObjectController>();
			GameObject target = new GameObject("target");
			target.AddComponent<SpriteRenderer>();
			Fresh.Calls calls = target.AddComponent<Fresh.Calls>();
			objects.Fade(target, 0f, 0.1f);
			Host.Run(0.5f);
			// The fade is delayed by 0.1 s and then sends "Called" to the target, and Calls counts
			// it. The count of 1 shows that the earlier fade sent no message.
			objects.Fade(target, 0.5f, 0.1f, 0.1f, target, "Called");	// a delayed fade on the saved one
			Host.Run(0.5f);
			Assert.Equal(1, calls.count);

			GameObject other = new GameObject("other");
			other.AddComponent<SpriteRenderer>();
			Color c = other.renderer.material.color;
			c.a = 0.2f;
			other.renderer.material.color = c;
			objects.FadeBack(other, 0.1f);
			Host.Run(0.5f);
			// FadeBack is called a second time after the first has finished. The alpha still ends
			// at 1, starting from 0.2.
			objects.FadeBack(other, 0.1f);
			Host.Run(0.5f);
			Assert.Equal(1f, other.renderer.material.color.a, 3);
		}

		[Fact]
		public void MissionProgressReachesItsGoalAndOnlyPerGameMissionsResetAfterAGame()
		{
			GameObject go = new GameObject("AppController");
			// The object is kept inactive, so the component is added without its Awake running.
			go.SetActive(false);
			AppController app = go.AddComponent<AppController>();
			new GameObject("MissionScroll").AddComponent<MissionScroll>();	// told of each completed mission
			AccSession.SetLocalUser();

			// Group 4: "Use 3 purple special balls in one game" is its mission 1.
			AccSession.CurrentStatus.LevelInfo = 4000000;
			app.DidCompleteMission(MissionType.Use3Changes, 0);
			app.DidCompleteMission(MissionType.Use3Changes, 0);
			// Per-game progress is cleared here, so the two completions above do not count toward
			// the next game.
			AccSession.CurrentStatus.ResetMissions();
			Assert.Equal(0, app.GetMission(1));
			// Three completions within one game reach the goal: it is not complete before the
			// third, and it stays complete after the reset.
			for (int i = 0; i < 3; i++) {
				Assert.False(app.MissionCompleted(MissionType.Use3Changes));
				app.DidCompleteMission(MissionType.Use3Changes, 0);
			}
			AccSession.CurrentStatus.ResetMissions();
			Assert.True(app.MissionCompleted(MissionType.Use3Changes));

			// Group 10: "Use 5 Unscrews" (mission 2) counts across games.
			AccSession.CurrentStatus.LevelInfo = 10000000;
			app.DidCompleteMission(MissionType.Use5Unscrew, 0);
			AccSession.CurrentStatus.ResetMissions();
			// The count of 1 is kept through the reset, unlike the per-game mission above.
			Assert.Equal(1, app.GetMission(2));
		}

		[Fact]
		public void TutorialStepsAreKeptInThePrefs()
		{
			// SetTutorial and TutorialComplete write to the prefs, and LoadTutorialInfo reads them
			// back. Only the tutorial that was set shows as done.
			TutorialController.SetTutorial(TutorialTypes.ScrewTutorial, true);
			TutorialController.TutorialComplete = true;
			TutorialController.LoadTutorialInfo();
			Assert.True(TutorialController.Done(TutorialTypes.ScrewTutorial));
			Assert.False(TutorialController.Done(TutorialTypes.BombTutorial));
			Assert.True(TutorialController.TutorialComplete);

			PlayerPrefs.DeleteAll();
			// With the prefs deleted, loading again clears the completed flag.
			TutorialController.LoadTutorialInfo();
			Assert.False(TutorialController.TutorialComplete);
		}
	}
}
