// The start: plays the host's part of the Unity player and no more. It registers the scene builders
// (Scenes.cs), loads the intro scene as a phone would, then runs frames while reading typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Scenes.Register();
		Application.LoadLevel(Scenes.Intro);
		Host.Frame();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) break;
		}
		return 0;
	}

	/// <summary>Carries out one typed command; false ends the run.</summary>
	public static bool Run(string[] words)
	{
		switch (words[0])
		{
			case "quit":
				return false;
			case "wait":
				Host.Run(Number(words[1]));
				break;
			case "size":
				Host.SetScreenSize((int)Number(words[1]), (int)Number(words[2]));
				break;
			case "screen":
				Console.Write(Screen());
				break;
			case "alert":
				NativeAlert.Answer((int)Number(words[1]));
				Host.Frame();
				break;
			case "ad":
				// the ad service's own full-screen ad (or banner): "ad close" or "ad tap"; its failures: "ad offline"
				// (before the first wait: the session does not start) and "ad none" (each ad asked for fails)
				string what = words.Length > 1 ? words[1] : "close";
				if (what == "offline") RevMob.Online = false;
				else if (what == "none") RevMob.HasAds = false;
				else {
					if (what == "tap") RevMob.TapAd();
					else RevMob.CloseAd();
					Host.Frame();
				}
				break;
			case "tap":
				Vector2 at = Point(words);
				Host.Touch(TouchPhase.Began, at);
				Host.Frame();
				Host.Touch(TouchPhase.Ended, at);
				Host.Frame();
				break;
			case "down":
				Host.Touch(TouchPhase.Began, Point(words));
				Host.Frame();
				break;
			case "move":
				Host.Touch(TouchPhase.Moved, Point(words));
				Host.Frame();
				break;
			case "up":
				Host.Touch(TouchPhase.Ended, Point(words));
				Host.Frame();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>A screen pixel: "X Y", or the centre of the active object of that name.</summary>
	static Vector2 Point(string[] words)
	{
		if (words.Length > 2)
			return new Vector2(Number(words[1]), Number(words[2]));
		string name = string.Join(" ", words.Skip(1));
		GameObject target = Host.AllObjects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		if (target == null)
		{
			Console.WriteLine("no active object named " + name);
			return new Vector2(-1, -1);
		}
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
		return new Vector2(p.x, p.y);
	}

	/// <summary>The stand-in renderer: each active text or visible sprite (not faded out, not scaled to nothing, in
	/// sight of a camera), with where it shows on the screen in the main camera's units, top of the screen first.</summary>
	public static string Screen()
	{
		var shown = new System.Collections.Generic.List<System.Tuple<Vector3, string>>();
		foreach (GameObject o in Host.AllObjects.Where(o => o.activeInHierarchy))
		{
			TextMesh text = o.GetComponent<TextMesh>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			string what = null;
			if (text != null && Visible(text.renderer, text.color) && !string.IsNullOrEmpty(text.text))
				what = "\"" + text.text.Replace("\n", " ") + "\"";
			else if (sprite != null && sprite.sprite != null && Visible(sprite, sprite.color))
				what = "[" + sprite.sprite.name + "]";
			Vector3 scale = o.transform.lossyScale;
			Vector3 at;
			if (what == null || scale.x == 0f || scale.y == 0f || !InSight(o.transform.position, out at)) continue;
			shown.Add(System.Tuple.Create(at, o.name + " " + what));
		}
		var screen = new System.Text.StringBuilder();
		foreach (var item in shown.OrderByDescending(i => Math.Round(i.Item1.y, 2)).ThenBy(i => i.Item1.x))
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0} at ({1:0.##}, {2:0.##})", item.Item2, item.Item1.x, item.Item1.y));
		return screen.ToString();
	}

	static bool Visible(Renderer renderer, Color color)
	{
		if (color.a <= 0f) return false;
		if (renderer == null) return true;
		return renderer.enabled && (renderer.sharedMaterial == null || renderer.sharedMaterial.color.a > 0f);
	}

	/// <summary>Whether a camera sees the point; where it shows, in the main camera's world units.</summary>
	static bool InSight(Vector3 p, out Vector3 at)
	{
		Camera main = Camera.main;
		at = p;
		foreach (Camera cam in new[] { main }.Concat(Camera.allCameras.Where(c => c != main)))
		{
			if (cam == null) continue;
			Vector3 v = cam.WorldToViewportPoint(p);
			if (v.z <= 0f || v.x < -0.001f || v.x > 1.001f || v.y < -0.001f || v.y > 1.001f) continue;
			if (cam != main && main != null)
			{
				Vector3 s = cam.ViewportToScreenPoint(v);
				at = main.ScreenToWorldPoint(new Vector3(s.x, s.y, -main.transform.position.z));
			}
			return true;
		}
		return false;
	}
}
