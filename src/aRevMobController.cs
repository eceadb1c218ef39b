/*
 * Shows RevMob banner and full-screen ads, with custom images as a fallback. Static methods work
 * through main, which the constructor sets. ShowScreenAd and ShowBanner store the caller's
 * callbacks, and the IRevMobListener methods route events by ad type string to the private
 * handlers that run them. When RevMob has no session or a banner fails, a random image goes on an
 * aButton2; its presses come back through DidPressButton and open the matching link.
 */
using UnityEngine;
using System.Collections.Generic;

public class aRevMobController : MonoBehaviour, IsButtonDelegate, IRevMobListener {
	public delegate void AdsCallback();

	/// <summary>
	/// Keyed by platform name and handed to RevMob.Start.
	/// </summary>
	private static readonly Dictionary<string, string> revmobAppIds = new Dictionary<string, string>() {
			{ "Android", "YOUR_ANDROID_REVMOB_APP_ID" },
			{ "IOS", "YOUR_IOS_REVMOB_APP_ID" },
		};

	/// <summary>
	/// Compared with the ad type passed to the listener methods to tell banners from full-screen
	/// ads.
	/// </summary>
	private static string bannerAdType = "Banner";
	private static string screenAdType = "Fullscreen";

	private RevMob revmob;
	private RevMobBanner banner;
	private bool showingBanner;
	private AdsCallback bannerCallback;
	private AdsCallback bannerFailCallback;

	private bool showingScreenAd;
	private AdsCallback screenTapCallback, screenCloseCallback, screenFailCallback;

	public aButton2 customBanner;
	public Sprite[] bannerImages;
	public string[] bannerLinks;

	public aButton2 customScreen;
	public Sprite[] screenImages;
	public string[] screenLings;

	private int selectedBanner = -1, selectedScreen = -1;

	public static aRevMobController main;
	public aRevMobController() { main = this; }

	void Awake() {
		this.Begin();
	}

	void Begin() {
		this.revmob = RevMob.Start(revmobAppIds, "aRevMobController");
		calvovo.Tool.Log("aRevMobController did finish initializing.");
	}

	/// <summary>
	/// Each call replaces the stored callbacks, which run later from the listener or custom-ad
	/// handlers.
	/// </summary>
	public static void ShowScreenAd(AdsCallback tapCallback, AdsCallback closeCallback, AdsCallback failCallback = null) {
		main.screenTapCallback = tapCallback;
		main.screenCloseCallback = closeCallback;
		main.screenFailCallback = failCallback;

		if (main.revmob != null) {
			main.revmob.ShowFullscreen();
		} else {
			// The custom ad shows at once, and Start is retried so the next call can use RevMob.
			main.ShowCustomScreenAd();
			main.revmob = RevMob.Start(revmobAppIds, "aRevMobController");
		}
	}
	private void ShowCustomScreenAd() {
		if (this.screenImages.Length == 0) {
			return;
		}
		// Random.Range with ints excludes the upper end, so the index stays inside screenImages;
		// both button states get the same image.
		selectedScreen = Random.Range(0, screenImages.Length);
		customScreen.stateSprites[0] = screenImages[selectedScreen];
		customScreen.stateSprites[1] = screenImages[selectedScreen];
		customScreen.Refresh();
		customScreen.gameObject.SetActive(true);
	}

	public static void ShowBanner(AdsCallback tapCallback = null) {
		main.bannerCallback = tapCallback;

		if (main.revmob != null) {
			// One banner is created at the bottom and reused until it is released.
			if (main.banner == null) {
				main.banner = main.revmob.CreateBanner(RevMob.Position.Bottom);
			}

			main.banner.Show();
		}
	}
	private void ShowCustomBanner() {
		if (this.bannerImages.Length == 0) {
			return;
		}
		
		selectedBanner = Random.Range(0, bannerImages.Length);
		customBanner.stateSprites[0] = bannerImages[selectedBanner];
		customBanner.stateSprites[1] = bannerImages[selectedBanner];
		customBanner.Refresh();
		customBanner.gameObject.SetActive(true);
	}

	/// <summary>
	/// With no banner, ShowBanner runs at once. Otherwise the native and custom banners are
	/// removed, and a fresh banner comes after 2 s without a tap callback.
	/// </summary>
	public static void RefreshBanner() {
		if (main.banner == null) {
			ShowBanner();
			return;
		}
		main.HideCustomBanner();
		main.banner.Hide();
		main.banner.Release();
		main.banner = null;

		main.ShowBannerLater();
	}
	private void ShowBannerLater() {
		// Invoke runs ShowBanner on this component by name after 2 s.
		Invoke("ShowBanner", 2f);
	}
	private void ShowBanner() { ShowBanner(null); }

	public static void HideBanner() {
		// Releasing and nulling the banner makes the next ShowBanner create a new one.
		if (main.banner != null) {
			main.banner.Hide();
			main.banner.Release();
			main.banner = null;
		}
		main.HideCustomBanner();
	}
	private void HideCustomBanner() {
		customBanner.gameObject.SetActive(false);
	}

	private void DidTapBanner(bool isCustom = false) {
		if (isCustom) {
			// A custom tap opens the link at the image's index, if there is one, and skips
			// bannerCallback.
			if (selectedBanner >= 0 && selectedBanner < bannerLinks.Length) {
				Application.OpenURL(bannerLinks[selectedBanner]);
			}
			return;
		}

		if (bannerCallback != null) {
			bannerCallback();
		}
	}

	private void DidTapScreenAd(bool isCustom = false) {
		if (isCustom) {
			if (selectedScreen >= 0 && selectedScreen < screenLings.Length) {
				Application.OpenURL(screenLings[selectedScreen]);
			}
			// The custom screen ad closes on tap, and screenTapCallback runs for custom and RevMob
			// taps alike.
			customScreen.gameObject.SetActive(false);
		}

		if (screenTapCallback != null) {
			screenTapCallback();
		}
	}

	private void DidCloseScreenAd() {
		if (screenCloseCallback != null) {
			screenCloseCallback();
		}
		customScreen.gameObject.SetActive(false);
	}

	private void DidFailScreenLoad() {
		if (screenFailCallback != null) {
			screenFailCallback();
		}
	}

	private void DidFailBannerLoad() {
		// A failed banner is replaced by a custom one before the fail callback runs.
		ShowCustomBanner();
		if (bannerFailCallback != null) {
			bannerFailCallback();
		}
	}

	public void SessionIsStarted() {
		calvovo.Tool.Log("AdsController.SessionIsStarted()");
	}

	public void SessionNotStarted(string revMobAdType) {
		calvovo.Tool.Log("AdsController.SessionNotStarted(revMobAdType: " + revMobAdType + ")");
	}

	public void AdDidReceive(string revMobAdType) {
		calvovo.Tool.Log("AdsController.AdDidReceive(revMobAdType: " + revMobAdType + ")");
	}
	
	public void AdDidFail(string revMobAdType) {
		calvovo.Tool.Log("AdsController.AdDidFail(revMobAdType: " + revMobAdType + ")");
		// Only banner and full-screen types are routed; other types are just logged.
		if (revMobAdType == bannerAdType) {
			DidFailBannerLoad();
		}
		else if (revMobAdType == screenAdType) {
			DidFailScreenLoad();
		}
	}
	
	public void AdDisplayed(string revMobAdType) {
		calvovo.Tool.Log("AdsController.AdDisplayed(revMobAdType: " + revMobAdType + ")");
	}
	
	public void UserClickedInTheAd(string revMobAdType) {
		calvovo.Tool.Log("AdsController.UserClickedInTheAd(revMobAdType: " + revMobAdType + ")");
		if (revMobAdType == bannerAdType) {
			DidTapBanner();
		}
		else if (revMobAdType == screenAdType) {
			DidTapScreenAd();
		}
	}
	
	public void UserClosedTheAd(string revMobAdType) {
		calvovo.Tool.Log("AdsController.UserClosedTheAd(revMobAdType: " + revMobAdType + ")");
		// Only full-screen closes are passed on.
		if (revMobAdType == screenAdType) {
			DidCloseScreenAd();
		}
	}

	public void InstallDidReceive(string message) {
		calvovo.Tool.Log("AdsController.InstallDidReceive(message: " + message + ")");
	}
	
	public void InstallDidFail(string message) {
		calvovo.Tool.Log("AdsController.InstallDidFail(message: " + message + ")");
	}
	
	public void EulaIsShown() {
		calvovo.Tool.Log("AdsController.EulaIsShown()");
	}
	
	public void EulaAccepted() {
		calvovo.Tool.Log("AdsController.EulaAccepted()");
	}
	
	public void EulaRejected() {
		calvovo.Tool.Log("AdsController.EulaRejected()");
	}

	#region IsButtonDelegate

	public void DidPressButton(int index) {
		// Custom-ad buttons: 1 taps the banner, 2 taps the screen ad and 3 closes it.
		switch (index) {
		case 1: DidTapBanner(true); break;
		case 2: DidTapScreenAd(true); break;
		case 3: DidCloseScreenAd(); break;
		}
	}

	public void DidReleaseButton(int index) {

	}

	#endregion
}
