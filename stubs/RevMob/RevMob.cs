// Stands in for the RevMob ad SDK for Unity (an outside ad service; not its code): a plain ad service with only
// the members aRevMobController calls. It prints the ads it shows and reports back as the SDK does: it sends the
// IRevMobListener methods by name (SendMessage) to the listener GameObject named in Start. A session that starts
// sends SessionIsStarted; an ad that shows sends AdDidReceive and AdDisplayed; with no ad to give it sends
// AdDidFail. A full-screen ad stays shown until the player closes or taps it, which the host does through
// RevMob.CloseAd() (UserClosedTheAd) and RevMob.TapAd() (UserClickedInTheAd; the ad goes away); TapAd taps a
// shown banner when no full-screen ad is up. The start's typed commands and the tests call these.
// Two switches let a run or a test ask for the failures: RevMob.Online = false (the session cannot start: Start
// sends SessionNotStarted and returns null) and RevMob.HasAds = false (each ad asked for fails: AdDidFail).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The SDK's calls back to the game (sent by name to the listener object).</summary>
public interface IRevMobListener
{
	void SessionIsStarted();
	void SessionNotStarted(string revMobAdType);
	void AdDidReceive(string revMobAdType);
	void AdDidFail(string revMobAdType);
	void AdDisplayed(string revMobAdType);
	void UserClickedInTheAd(string revMobAdType);
	void UserClosedTheAd(string revMobAdType);
}

public class RevMob
{
	public enum Position { Bottom }

	public static bool Online = true;
	public static bool HasAds = true;

	const string screenAdType = "Fullscreen";
	const string bannerAdType = "Banner";

	static RevMob screenShownBy;   // the session whose full-screen ad is up, if any
	static readonly List<RevMobBanner> shownBanners = new List<RevMobBanner>();

	readonly string appId;
	readonly string listener;

	RevMob(string appId, string listener)
	{
		this.appId = appId;
		this.listener = listener;
	}

	/// <summary>Starts a session for this platform's app id; the listener is the GameObject of that name.</summary>
	public static RevMob Start(Dictionary<string, string> appIds, string listenerGameObjectName)
	{
		string platform = Application.platform == RuntimePlatform.IPhonePlayer ? "IOS" : "Android";
		if (!Online) {
			Print("session not started: no connection");
			Send(listenerGameObjectName, "SessionNotStarted", "");
			return null;
		}
		string appId;
		appIds.TryGetValue(platform, out appId);
		screenShownBy = null;
		shownBanners.Clear();
		RevMob session = new RevMob(appId, listenerGameObjectName);
		Print("session started for app " + appId);
		Send(listenerGameObjectName, "SessionIsStarted", null);
		return session;
	}

	public void ShowFullscreen()
	{
		if (!HasAds) {
			Print("no full-screen ad to show");
			Send(listener, "AdDidFail", screenAdType);
			return;
		}
		Send(listener, "AdDidReceive", screenAdType);
		screenShownBy = this;
		Print("full-screen ad shown (app " + appId + ") until it is closed or tapped");
		Send(listener, "AdDisplayed", screenAdType);
	}

	public RevMobBanner CreateBanner(Position position)
	{
		return new RevMobBanner(this, position);
	}

	internal void ShowBanner(RevMobBanner banner)
	{
		if (!HasAds) {
			Print("no banner to show");
			Send(listener, "AdDidFail", bannerAdType);
			return;
		}
		if (shownBanners.Contains(banner)) return;
		Send(listener, "AdDidReceive", bannerAdType);
		shownBanners.Add(banner);
		Print("banner shown at the " + banner.position);
		Send(listener, "AdDisplayed", bannerAdType);
	}

	internal static void HideBanner(RevMobBanner banner)
	{
		if (shownBanners.Remove(banner)) Print("banner hidden");
	}

	/// <summary>Host call: the player closes the full-screen ad.</summary>
	public static void CloseAd()
	{
		if (screenShownBy == null) {
			Print("no full-screen ad is showing");
			return;
		}
		RevMob session = screenShownBy;
		screenShownBy = null;
		Print("full-screen ad closed");
		Send(session.listener, "UserClosedTheAd", screenAdType);
	}

	/// <summary>Host call: the player taps the full-screen ad (which then goes away), else the banner shown.</summary>
	public static void TapAd()
	{
		if (screenShownBy != null) {
			RevMob session = screenShownBy;
			screenShownBy = null;
			Print("full-screen ad tapped: the advertised app's page opens");
			Send(session.listener, "UserClickedInTheAd", screenAdType);
		} else if (shownBanners.Count > 0) {
			Print("banner tapped: the advertised app's page opens");
			Send(shownBanners[shownBanners.Count - 1].session.listener, "UserClickedInTheAd", bannerAdType);
		} else {
			Print("no ad is showing");
		}
	}

	public static bool IsShowingFullscreen { get { return screenShownBy != null; } }

	static void Print(string line)
	{
		Console.WriteLine("[revmob] " + line);
	}

	static void Send(string listenerName, string method, string adType)
	{
		GameObject target = GameObject.Find(listenerName);
		if (target == null) {
			Print("no listener object named " + listenerName);
			return;
		}
		target.SendMessage(method, adType, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>A banner of a session, at a place on the screen; shown until hidden or released.</summary>
public class RevMobBanner
{
	internal readonly RevMob session;
	internal readonly RevMob.Position position;
	bool released;

	internal RevMobBanner(RevMob session, RevMob.Position position)
	{
		this.session = session;
		this.position = position;
	}

	public void Show()
	{
		if (!released) session.ShowBanner(this);
	}

	public void Hide()
	{
		RevMob.HideBanner(this);
	}

	public void Release()
	{
		RevMob.HideBanner(this);
		released = true;
	}
}
