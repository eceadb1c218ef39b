// Stands in for the game's Java code on an Android phone (the activity that anAndroidBridge calls; not its code).
// It has the one method the game calls: PlayVideoLogo "plays" the logo video, which ends at once, and then answers
// as the Java code does with UnitySendMessage: DidFinishPlayingIntro, sent by name to the GameObject
// "anIntroController" (the intro scene's object, named after its script). Any other method is printed as missing.
using System;
using UnityEngine;

public static class AndroidActivity
{
	public const string IntroObject = "anIntroController";

	public static void Call(string method)
	{
		switch (method) {
		case "PlayVideoLogo":
			Console.WriteLine("[phone] the logo video plays and ends");
			UnitySendMessage(IntroObject, "DidFinishPlayingIntro", "");
			break;
		default:
			Console.WriteLine("[phone] the activity has no method " + method);
			break;
		}
	}

	static void UnitySendMessage(string objectName, string method, string message)
	{
		GameObject target = GameObject.Find(objectName);
		if (target == null) {
			Debug.LogError("AndroidActivity: no active GameObject named " + objectName);
			return;
		}
		target.SendMessage(method, message);
	}
}
