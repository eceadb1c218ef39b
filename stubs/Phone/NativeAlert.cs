// Stands in for the phone's native alert dialog (the plugin behind calvovo.Tool.ShowAlert). It prints the alert
// instead of drawing it and keeps it open until Answer, which the start's typed command `alert N` calls. The
// answer goes back as the plugin's UnitySendMessage does: the button's number, as text, to the named method of
// the GameObject of the given name.
using System;
using UnityEngine;

public static class NativeAlert
{
	static string[] buttons;
	static string receiver;
	static string method;

	public static bool IsShowing { get; private set; }

	/// <summary>An empty button text means the button is not shown; the buttons are numbered 1 and 2.</summary>
	public static void Show(string title, string message, string button1, string button2, string receiverObject, string receiverMethod)
	{
		buttons = new string[] { button1, button2 };
		receiver = receiverObject;
		method = receiverMethod;
		IsShowing = true;
		Console.WriteLine("[alert] " + title + ": " + message);
		for (int i = 0; i < buttons.Length; i++)
			if (!string.IsNullOrEmpty(buttons[i])) Console.WriteLine("[alert] button " + (i + 1) + ": " + buttons[i]);
	}

	/// <summary>Taps button 1 or 2 of the open alert, which then closes.</summary>
	public static void Answer(int button)
	{
		if (!IsShowing) {
			Console.WriteLine("[alert] no alert is showing");
			return;
		}
		if (button < 1 || button > buttons.Length || string.IsNullOrEmpty(buttons[button - 1])) {
			Console.WriteLine("[alert] the alert has no button " + button);
			return;
		}
		IsShowing = false;
		GameObject target = GameObject.Find(receiver);
		if (target == null) {
			Debug.LogError("NativeAlert: no active GameObject named " + receiver);
			return;
		}
		target.SendMessage(method, button.ToString());
	}
}
