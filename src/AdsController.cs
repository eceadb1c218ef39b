/*
 * Gives the scene one object that receives ad and cross-promotion callbacks and offers static ad
 * actions. The instance callbacks, and the static click and ad-screen notices, write one line
 * through Tool.Log and return. CanShowVideo and ShowAdVideo report false, and the other static
 * actions return without effect. The constructor publishes each new instance in main.
 */
using UnityEngine;

using calvovo;

public class AdsController : MonoBehaviour
{
	/// <summary>
	/// Set in the constructor rather than in Awake, so it holds whichever AdsController was
	/// constructed last.
	/// </summary>
	public static AdsController main;
	
	public AdsController()
	{
		main = this;
	}
	
	private static readonly string appLink = "https://itunes.apple.com/us/app/sample-app/id000000000";
	
	public Transform defaultBannerAd;
	private static bool showBanner = false;
	public Transform defaultScreenAd;
	private static bool showingAdScreen = false;
	
	void Awake()
	{
	}
	
//	Unity cross promo callbacks
	public void UnityAdsCampaignsAvailable()
	{
		Tool.Log("AdsController.UnityAdsCampaignsAvailable()");
	}
	
	public void UnityAdsCampaignsFetchFailed()
	{
		Tool.Log("AdsController.UnityAdsCampaignsFetchFailed()");
	}
	
	public void UnityAdsShow()
	{
		Tool.Log("AdsController.UnityAdsShow()");
	}
	
	public void UnityAdsHide()
	{
		Tool.Log("AdsController.UnityAdsHide()");
	}
	
	public void UnityAdsVideoStarted()
	{
		Tool.Log("AdsController.UnityAdsVideoStarted()");
	}
	
	/// <summary>
	/// The bool is joined into the log text through its ToString, so it appears as True or False.
	/// </summary>
	public void UnityAdsVideoCompleted(string rewardKey, bool skipped)
	{
		Tool.Log("AdsController.UnityAdsVideoCompleted(rewardKey: " + rewardKey + ", skipped: " + skipped + ")");
	}
	
	
//	cross-promo actions
	public static bool CanShowVideo()
	{
		// Always false, so any caller that checks first treats video as unavailable.
		return false;
	}
	
	public static bool ShowAdVideo()
	{
		return false;
	}
	
	public static void ShowBanner()
	{
		
	}
	
	public static void RefreshBanner()
	{
		
	}
	
	public static void HideBanner()
	{
		
	}
	
	public static void DidLoadBanner ()
	{
		
	}
	
	public static void DidClickBanner()
	{
		Tool.Log("AdsController.DidClickBanner()");
	}
	
	public static void ShowAdScreen()
	{
		
	}
	
	public static void DidLoadAdScreen()
	{
		Tool.Log("AdsController.DidLoadAdScreen()");
	}
	
	public void OnApplicationPause(bool isPaused)
	{
	}
	
	public static void DidTapBanner(int index)
	{
	}
	
}
