using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Game.Tests
{
	/// <summary>
	/// Puts the process back to a fresh start (each test calls Start first), and the steps that the tests of a run
	/// from the start share.
	/// </summary>
	public static class Fresh
	{
		/// <summary>The game's statics as a new process has them, taken at the first Start (every test calls it first):
		/// a value, text, null or method is put back (AccSession.current, the language, each Default and aRoot main,
		/// GameCenterController's score, DailyBonusMenuScript.claimedBoost, ...), and the Facebook stand-in's; a list
		/// (empty then) is emptied.</summary>
		static readonly Tuple<FieldInfo, object>[] initial = typeof(AppController).Assembly.GetTypes()
			.SelectMany(t => new[] { t, t.BaseType ?? t }).Where(t => t.Assembly == typeof(AppController).Assembly && !t.ContainsGenericParameters).Append(typeof(FB)).Distinct()
			.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsInitOnly && !f.IsLiteral).Select(f => Tuple.Create(f, f.GetValue(null)))
			.Where(f => f.Item2 == null || f.Item2 is ValueType || f.Item2 is string || f.Item2 is Delegate || f.Item2 is IList && !((IList)f.Item2).IsFixedSize)
			.ToArray();

		/// <summary>A new phone: empty prefs, a new server, nothing scheduled; then a new process.</summary>
		public static void Start()
		{
			PlayerPrefs.DeleteAll();
			GameServer.Clear();
			LocalNotifications.Scheduled.Clear();
			Restart();
		}

		/// <summary>A new process on the same phone (prefs, Facebook sign-in and server stay): no objects, the game's
		/// statics as they start, the tutorials read from the prefs, Google signed out, ads on, the start's scenes.</summary>
		public static void Restart()
		{
			Host.Clear();
			foreach (var f in initial)
				if (f.Item2 is IList) ((IList)f.Item2).Clear(); else f.Item1.SetValue(null, f.Item2);
			TutorialController.LoadTutorialInfo();
			Social.Active = new Local();
			RevMob.Online = RevMob.HasAds = true;
			Scenes.Register();
		}

		/// <summary>A later start from the intro: the language was chosen and the tutorial done before.</summary>
		public static void LaterStart()
		{
			PlayerPrefs.SetInt("Language", 0);
			TutorialController.SetTutorial(TutorialTypes.GameTutorial, true);
			Application.LoadLevel(Scenes.Intro);
			Do("wait 3");
		}

		/// <summary>A later start on past the daily bonus to the main menu.</summary>
		public static void ToMainMenu()
		{
			LaterStart();
			Do("tap ClaimButton", "wait 1", "tap BonusOkButton", "wait 4");
		}

		/// <summary>The start's typed commands.</summary>
		public static void Do(params string[] commands)
		{
			foreach (string command in commands)
				Program.Run(command.Split(' '));
		}

		public static bool Shows(string text)
		{
			return Program.Screen().Contains(text);
		}

		/// <summary>Counts the messages "Called" that it is sent.</summary>
		public class Calls : MonoBehaviour
		{
			public int count;
			void Called() { count++; }
		}

		/// <summary>What the action prints (the stand-ins print what they show).</summary>
		public static string Printed(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try { action(); } finally { Console.SetOut(console); }
			return printed.ToString();
		}
	}
}
