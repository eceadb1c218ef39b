/*
 * Runs the game's menu flow and session wiring as one MonoBehaviour reached through the static
 * Default. Awake adjusts the camera and layout, then picks the first screen: the language prompt,
 * the daily bonus, or the tutorial table. Begin then restores the audio settings and starts
 * sign-in. Button releases and the overlay tap callbacks lead into SwitchScene, which keeps
 * currentPhase, currentMenuIndex and currentMenu in step and shows each menu after a delay through
 * ObjectController.CallBack. Score, mission and boost state is read from and written to
 * AccSession.CurrentStatus, and local and remote scores and achievements are updated when a game
 * finishes.
 */
using UnityEngine;
using calvovo;
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class AppController : MonoBehaviour, IsButtonDelegate, MissionsDelegate
{
	public ObjectController objectCtrl;
	public aFacebookController facebookCtrl;
	public BackgroundScript backgroundScript;
	public aMenu[] menus;
	public MenuBubbles menuBubbles;
	public TableScript tableCtrl;
	public BoostController boostCtrl;
	public ScoresPanelScript mainScrollList;
	public ScoresPanelScript endScrollList;
	public TextMesh musicLabel;
	public TextMesh soundLabel;
	public AudioClip[] menuSounds;
	public aButton2[] infoButtons;
	public Transform bannerCloseButton;
	public TextMesh[] testButtons;
	public aScrollBar soundScrollBar;
	public aScrollBar musicScrollBar;
	public ClassicEndScript endScript;
	public Transform defaultBannerAd;
	
	public enum AppScene
	{
		None,
		LoginMenu,
		MainMenu,
		MainMenuWithScores,
		OptionsMenu,
		AudioMenu,
		BoostMenu,
		MissionsScrollMenu,
		ClassicScene,
		ClassicEndMenu,
		VersusScene,
		Count
	}
	
	/// <summary>
	/// Maps each AppScene value to an index in menus, or to -1 for no menu. Every real scene maps
	/// to its enum value minus one, so BoostMenu (6) maps to menus[5].
	/// </summary>
	private int[] sceneMenu = new int[]{ -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
	
	/// <summary>
	/// Records which native alert is open (1 or 2, 0 for none) so that DidCloseAlert knows how to
	/// read the button message.
	/// </summary>
	private int alertType = 0;
	
	public int evo = 0;
	/// <summary>
	/// gcScores holds the raw score data from DidLoadGameCenterScores; it is set just before both
	/// score lists refresh.
	/// </summary>
	[HideInInspector]
	public string gcScores = String.Empty;
	
	private AppScene currentPhase;
	private int currentMenuIndex;
	private aMenu currentMenu;
	
	private bool musicIsOn;
	private bool soundIsOn;
	private bool firstRun;
	private bool firstGame;
	
	/// <summary>
	/// Queue of pending notification ids, taken first-in first-out by GetNotification.
	/// </summary>
	private List<int> currentNotifications = new List<int>();
	
	public int currentLevel = -1;
	public bool hasNet = true;
	
	/// <summary>
	/// PlayerPrefs key stems. ShowAccountData joins the account save keys with "d" and
	/// currentDevice.
	/// </summary>
	private static readonly string keyAccSaves = "ssa";
	private static readonly string keyLastAcc = "ccd";
	private static readonly string keyAcc = "ont";
	private static readonly string keyLanguage = "Language";
	public static readonly string keyLocalScores = "LocalScores";
	private static readonly string keyAuthenticated = "ted";
	
	/// <summary>
	/// Set in the constructor, so other scripts reach this instance without a scene lookup.
	/// </summary>
	public static AppController Default;

	public AppController()
	{
		Default = this;
	}

	void IsButtonDelegate.DidPressButton(int index)
	{
	
	}
	
	void IsButtonDelegate.DidReleaseButton(int index)
	{
		// Maps button indices to handlers, and any index not listed does nothing. Both 2 and 11
		// toggle the social login. Case 9 hides the main score list before the boost menu opens
		// after 1.2 s.
		switch (index)
		{
			case 2:
				this.TapOptionsFacebook();
			break;
			case 3:
				this.TapMainPlay();
			break;
			case 4:
				this.TapMainOptions();
			break;
			case 5:
				this.TapOptionsBack();
			break;
			case 6:
				this.TapOptionsLanguage();
			break;
			case 7:
				this.TapOptionsGameCenter();
			break;
			case 8:
				this.TapOptionsTutorial();
			break;
			case 9:
				this.mainScrollList.Hide();
				this.mainScrollList.Enable(false);
				this.ShowBoostMenu(1.2f);
			break;
			case 10:
				this.TapOptionsAudio();
			break;
			case 11:
				this.TapOptionsFacebook();
			break;
			case 12:
				this.TapAudioBack();
			break;
			case 13:
				this.TapAudioMusic();
			break;
			case 14:
				this.TapAudioSound();
			break;
			case 15:
				this.TapEndMain();
			break;
			case 16:
				this.TapEndPlay();
			break;
			case 17:
				this.TapBoostBack();
			break;
			case 18:
				this.TapBoostPlay();
			break;
			case 19:
				this.TapBoostMissions();
			break;
			case 26:
				this.TapMissionsMenu();
			break;
			case 27:
				this.TapMissionBack();
			break;
			case 28:
				this.TapMissionContinue();
			break;
			case 29:
				this.TapLeaderboardsBuy();
			break;
			
		}
	}
	
	public AppScene CurrentScene
	{
		get
		{
			return this.currentPhase;
		}
	}
	
	/// <summary>
	/// Screens taller than 1.66:1 get a larger orthographic size (8.875). Only that branch writes
	/// it to the camera. The other branches keep 8 for the layout maths and pick a banner position
	/// and scale. The info buttons are moved by an offset, not set, so a second call would move
	/// them again. Example at 640x960: horizontalSize = 8*640/960 ≈ 5.33, so the buttons shift by
	/// (-0.33, 0) and the close button sits at (4.58, 7.25).
	/// </summary>
	private void ScreenSizeAdjustments()
	{
		float cameraSize;
		float ratio = (float)Screen.height / Screen.width;
		if (ratio > 1.66f)
		{
			cameraSize = 8.875f;
			Camera.main.orthographicSize = 8.875f;
			this.defaultBannerAd.localPosition = new Vector3(0f, -8.09375f, -5f);
			this.defaultBannerAd.localScale = Vector3.one;
		}
		else if (Screen.height == 960 || Screen.height == 480)
		{
			cameraSize = 8f;
			this.defaultBannerAd.localPosition = new Vector3(0f, -7.601563f, -5f);
			this.defaultBannerAd.localScale = new Vector3(0.9f, 0.55f, 1f);
		}			
		else
		{
			cameraSize = 8f;
			this.defaultBannerAd.localPosition = new Vector3(0f, -7.515625f, -5f);
			this.defaultBannerAd.localScale = new Vector3(1f, 0.7f, 1f);
		}
		
		float horizontalSize = cameraSize * Screen.width / Screen.height;
		
		for (int i = 0; i < this.infoButtons.Length; i++)
		{
			if (this.infoButtons[i] != null)
				this.infoButtons[i].transform.localPosition += new Vector3(-horizontalSize + 5f, cameraSize - 8f, 0f);
		}
		this.bannerCloseButton.localPosition = new Vector3(horizontalSize - 0.75f, cameraSize - 0.75f, -0.1f);
	}
	
	public int currentDevice = 2;
	/// <summary>
	/// currentDevice is forced to 1 here, which changes the PlayerPrefs keys that ShowAccountData
	/// reads.
	/// </summary>
	private void Awake()
	{
		this.currentDevice = 1;
		Tool.Log("AppController.Awake()");
		
		this.ScreenSizeAdjustments();
		
		Application.targetFrameRate = 60;
		
		AccSession.SetLocalUser();
		aFriendsController.main.SetLocalUser();
		
		TutorialController.LoadTutorialInfo();
		
		int language = PlayerPrefs.GetInt(AppController.keyLanguage, -1);
		
		// Only stored values 0 to 3 count as a chosen language. -1, the default when nothing is
		// saved, and any other value open the language picker. DidSelectLanguage then continues
		// the startup path.
		if(language < 0 || language >= 4)
		{
			OverlayScript.Default.Show(OverlayStyle.LanguageMessage);
		}
		else
		{
			// With a stored language, a finished tutorial shows the daily bonus, whose continue
			// opens the main menu. Otherwise the tutorial table starts behind the intro overlay.
			LanguageScript.Language = (LanguageScript.Languages)language;
			if (TutorialController.TutorialComplete)
			{
				OverlayScript.Default.ShowDailyBonus(this.ConsecutiveDays);
			}
			//DIDN'T COMPLETE TUTORIALS
			else
			{
				// currentPhase is cleared so that a later SwitchScene to any real scene is not
				// skipped as unchanged.
				this.currentPhase = AppScene.None;
				
				this.DidEnterGameMode();
				this.StartTutorial();
				
				OverlayScript.Default.Show(OverlayStyle.TutorialIntro);
				// Overlay button 0 goes to the table to start the tutorial, and button 1 goes to
				// DidSkipTutorial on this object.
				OverlayScript.Default.SetTapCallback(0, TableScript.Default.gameObject, "DidCloseTutorialMessage");
				OverlayScript.Default.SetTapCallback(1, AppController.Default.gameObject, "DidSkipTutorial");
			}
		}
		
		
		
		TutorialController.LoadTutorialInfo();
		
		this.Begin();
	}
	
	/// <summary>
	/// Persists the choice and relabels the audio toggles, whose text comes from the language
	/// tables. From the options menu it only closes the overlay. On first launch it takes the same
	/// branch as Awake, but it sets TapBonusContinue as the bonus callback itself.
	/// </summary>
	public void DidSelectLanguage(LanguageScript.Languages language)
	{
		LanguageScript.Language = language;
		
		PlayerPrefs.SetInt(AppController.keyLanguage, (int)language);
		
		aFacebookController.main.CheckState();
		TutorialController.CheckTutorialState();
		this.musicLabel.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, this.musicIsOn ? 9 : 10);
		this.soundLabel.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, this.soundIsOn ? 11 : 12);
		
		if (this.currentPhase == AppScene.OptionsMenu)
		{
			OverlayScript.Default.Hide();
		}
		else
		{
			if (TutorialController.TutorialComplete)
			{
				OverlayScript.Default.ShowDailyBonus(this.ConsecutiveDays, true);
				OverlayScript.Default.SetTapCallback(0, this.gameObject, "TapBonusContinue");		
			}
			//DIDN'T COMPLETE TUTORIALS
			else
			{
				this.currentPhase = AppScene.None;
				
				this.DidEnterGameMode();
				this.StartTutorial();
			}
		}
				
	}
	
	/// <summary>
	/// When true, the daily bonus was opened from HideBoostTutorial, and the next TapBonusContinue
	/// only clears this flag instead of hiding the overlay and opening the main menu.
	/// </summary>
	private bool dailyFromTutorial = false;
	public void TapBonusContinue()
	{
		Tool.Log("AppController.TapBonusContinue()");
		if (this.dailyFromTutorial)
		{
			this.dailyFromTutorial = false;
		}
		else
		{
			OverlayScript.Default.Hide();
			ObjectController.Default.CallBack(this.gameObject, "DelayedShowMainMenu", 1f);
		}
	}
	
	/// <summary>
	/// currentMenuIndex, currentMenu and currentPhase are reset first, so RemoveMenu does nothing
	/// and SwitchScene does not skip MainMenuWithScores as the current scene.
	/// </summary>
	private void DelayedShowMainMenu()
	{
		EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, Vector3.left * 14f);
		Tool.Log("AppController.DelayedShowMainMenu()");
		
		this.currentMenuIndex = -1;
		this.currentMenu = null;
		this.currentPhase = AppScene.None;
		
		this.ShowMainMenu(0f);	
	}
	
	/// <summary>
	/// PlayerPrefs defaults give music on at 0.2 volume and sound on at 0.5. The scroll bars are
	/// placed to match the restored volumes.
	/// </summary>
	public void Begin()
	{		
		Tool.Log("AppController.Begin()");
		this.backgroundScript.gameObject.SetActive(true);
		
		//first run
		this.firstRun = (PlayerPrefs.GetInt("fir", 0) == 0);
		
		//Music
		this.musicIsOn = (PlayerPrefs.GetInt("mus", 1) == 1);
		this.musicLabel.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, this.musicIsOn ? 9 : 10);
		float volume = PlayerPrefs.GetFloat("mv", 0.2f);
		MusicController.Default.Volume = volume;
		this.musicScrollBar.SetPos(volume);
		if (this.musicIsOn)
		{
			MusicController.Default.Play();
		}
		
		//Sounds
		this.soundIsOn = (PlayerPrefs.GetInt("sou", 1) == 1);
		this.soundLabel.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, this.soundIsOn ? 11 : 12);
		SoundController.Default.IsOn = this.soundIsOn;
		volume = PlayerPrefs.GetFloat("sv", 0.5f);
		SoundController.Default.Volume = volume;
		this.soundScrollBar.SetPos(volume);		
		
		
		// The flag is written only by DidAuthenticate, so automatic sign-in at startup happens
		// only after one earlier successful sign-in.
		if (PlayerPrefs.GetInt(AppController.keyAuthenticated, 0) != 0)
		{
			GameCenterController.Default.Authenticate();
		}
		this.facebookCtrl.Init();
	}
	
	public void DidAuthenticate(string userId, string userName)
	{
		Tool.Log("AppController.DidAuthenticate\nuserID: " + userId + " userName: " + userName);
		GameCenterController.LoadScores(20);
		
		PlayerPrefs.SetInt(AppController.keyAuthenticated, 1);
	}
	
	/// <summary>
	/// Does nothing while no menu is set, so the close sound plays only when a menu really closes.
	/// </summary>
	private void RemoveMenu()
	{
		if (this.currentMenuIndex == -1 || this.currentMenu == null)
		{
			return;
		}
		this.currentMenu.Hide();
		
		SoundController.Default.PlayClip(this.menuSounds[0]);
		
		this.currentMenuIndex = -1;
		this.currentMenu = null;
	}
	
	/// <summary>
	/// Index -1 clears the menu. Otherwise ShowMenu runs after delay and shows whatever currentMenu
	/// holds at that moment.
	/// </summary>
	private void SetMenu(int menuIndex, float delay)
	{
		this.currentMenuIndex = menuIndex;
		if (menuIndex == -1)
		{
			this.currentMenu = null;
		}
		else
		{
			this.currentMenu = this.menus[menuIndex];
			this.objectCtrl.CallBack(this.gameObject, "ShowMenu", delay);
		}
	}
	
	/// <summary>
	/// The boost menu reports its finished show to boostCtrl's DidShowMenu. The other menus show
	/// without a callback.
	/// </summary>
	private void ShowMenu()
	{
		if (this.currentPhase == AppScene.BoostMenu)
		{
			this.currentMenu.Show(0f, this.boostCtrl.gameObject, "DidShowMenu");
		}
		else
		{
			this.currentMenu.Show();
		}
		SoundController.Default.PlayClip(this.menuSounds[1]);
	}
	
	/// <summary>
	/// Switching to the same scene or to None does nothing. Leaving the boost menu ends its
	/// messages before the old menu is hidden and the new one is scheduled.
	/// </summary>
	private void SwitchScene(AppScene appScene, float delay)
	{
		if (appScene != this.currentPhase && appScene != AppScene.None)
		{
			if (this.currentPhase == AppScene.BoostMenu)
			{
				this.boostCtrl.messages.End();
			}
			this.RemoveMenu();
			this.currentPhase = appScene;
			this.SetMenu(this.sceneMenu[(int)appScene], delay);
		}
	}
	
	/// <summary>
	/// Collects up to six selected boost ids from bits 0 to 9 of the boost mask and stores each as
	/// bit+1, so 0 marks an empty slot. Example: mask 0b1010 gives [2,4,0,0,0,0].
	/// </summary>
	private void TableReset()
	{
		int[] boosts = new int[6];
		for (int i = 0, j = 0; (j < 10 && i < 6); j++)
		{
			if (this.IsBoostSelected(j))
			{
				boosts[i] = j + 1;
				i++;
			}
		}
		this.tableCtrl.Show(BlastBall.GameMode.Go, boosts);
	}
	
	/// <summary>
	/// Removes and returns the oldest queued notification, or -1 when the queue is empty.
	/// </summary>
	public int GetNotification()
	{
		if (this.currentNotifications.Count > 0)
		{
			int notification = this.currentNotifications[0];
			this.currentNotifications.RemoveAt(0);
			return notification;
		}
		return -1;
	}
	
	private void ShowBoosts()
	{
		this.boostCtrl.Show();
	}
	
	/// <summary>
	/// The score list is shown at once but only enabled 1.2 s after the menu's delay, through
	/// ShowScores.
	/// </summary>
	private void ShowMainMenu(float delay)
	{
		this.SwitchScene(AppScene.MainMenuWithScores, delay);
		aFriendsController.main.RefreshScores();
		GameCenterController.LoadScores(20);
		this.mainScrollList.Show();
		
		ObjectController.Default.CallBack(gameObject, "ShowScores", delay + 1.2f);
	}
	
	/// <summary>
	/// Boost content is shown 0.05 s after the menu itself is scheduled, and the description is
	/// cleared first.
	/// </summary>
	private void ShowBoostMenu(float delay)
	{
		this.SwitchScene(AppScene.BoostMenu, delay);
		this.DidEnterBoostMenu();

		this.boostCtrl.ClearDescription();
		this.objectCtrl.CallBack(this.gameObject, "ShowBoosts", delay + 0.05f);
	}
		
	public void ShowScores()
	{
		this.mainScrollList.Enable(true);
	}
	
	#region Exit Scene
	/// <summary>
	/// Both arguments are ignored. The quit overlay always appears, with button 0 quitting the
	/// table and button 1 resuming it.
	/// </summary>
	public void Pause(bool pause, bool quit)
	{
		OverlayScript.Default.Show(OverlayStyle.QuitGame);
		OverlayScript.Default.SetTapCallback(0, this.gameObject, "PauseQuit");
		OverlayScript.Default.SetTapCallback(1, this.gameObject, "PauseBack");
	}
	
	public void PauseQuit()
	{
		OverlayScript.Default.Hide();
		TableScript.Default.TapQuitGame();
	}
	
	public void PauseBack()
	{
		OverlayScript.Default.Hide();
		TableScript.Default.TapResume();
	}
	
	/// <summary>
	/// Slides the table 14 units left and clears the scene without opening a new menu. The end
	/// screen comes from HideEndMessage.
	/// </summary>
	public void ShowEndMessage(BlastBall.EndType endType)
	{
		this.RemoveMenu();
		this.currentPhase = AppScene.None;
		
		iTween.MoveTo(this.tableCtrl.gameObject, Vector3.left * 14f, 1f);
	}
	/// <summary>
	/// The end menu is scheduled at 1 s and the table's ShowEndInfo at 1.1 s, so the info arrives
	/// after the menu.
	/// </summary>
	public void HideEndMessage()
	{
		this.tableCtrl.Clear();
		this.SwitchScene(AppScene.ClassicEndMenu, 1f);
		aFriendsController.main.RefreshScores();
		GameCenterController.LoadScores(20);
		this.DidLeaveGameMode();
		ObjectController.Default.CallBack(this.tableCtrl.gameObject, "ShowEndInfo", 1.1f);
	}
	
	/// <summary>
	/// Mission progress is reset on every end. Quit and Fail go straight back to the main menu. A
	/// finished game goes through an ad step before HideEndMessage: the first game has none, even
	/// game counts show the screen ad, and odd counts above 1 show the two-page overlay. Example:
	/// games 2 gives the ad, and games 3 gives the overlay.
	/// </summary>
	public void EndGame(BlastBall.EndType endType, bool firstGame)
	{
		this.RemoveMenu();
		this.currentPhase = AppScene.None;
		AccSession.CurrentStatus.ResetMissions();
		if (endType == BlastBall.EndType.Quit || endType == BlastBall.EndType.Fail)
		{
			this.tableCtrl.Clear();
			this.ShowMainMenu(1f);
			this.DidLeaveGameMode();
			if (AccSession.CurrentStatus.games == 4)
			{
				this.ShowRateUsAlert();
			}
			
		}
		else
		{
			this.firstGame = firstGame;	
			this.RemoveMenu();
			this.currentPhase = AppScene.None;
			
			iTween.MoveTo(this.tableCtrl.gameObject, Vector3.left * 14f, 1f);
			
			if (AccSession.CurrentStatus.games > 1)
			{
				if (AccSession.CurrentStatus.games % 2 == 0)
				{
					// The tap, close and fail callbacks all lead to HideEndMessage, so the end
					// screen appears however the ad ends.
					aRevMobController.ShowScreenAd(new aRevMobController.AdsCallback(this.TapAds), new aRevMobController.AdsCallback(this.TapAdsClose), new aRevMobController.AdsCallback(this.AdsFail));
				}
				else
				{
					OverlayScript.Default.Show(OverlayStyle.MaxAd1);
					OverlayScript.Default.SetTapCallback(0, this.gameObject, "TapAdsNext");
				}
				
			}
			else
			{
				this.HideEndMessage();
			}
		}
	}
	
	private void TapAds()
	{
		this.HideEndMessage();
	}
	
	private void TapAdsClose()
	{
		this.HideEndMessage();
	}
	
	private void AdsFail()
	{
		this.HideEndMessage();
	}
	
	/// <summary>
	/// Second page of the ad overlay. Both of its buttons end in HideEndMessage.
	/// </summary>
	public void TapAdsNext()
	{
		OverlayScript.Default.Switch(OverlayStyle.MaxAd2);
		OverlayScript.Default.SetTapCallback(0, this.gameObject, "TapAdsBuy");
		OverlayScript.Default.SetTapCallback(1, this.gameObject, "TapAdsNot");
	}
	
	public void TapAdsBuy()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralrinor.blastballmax");
		OverlayScript.Default.Hide();
		this.HideEndMessage();
	}
	
	public void TapAdsNot()
	{
		OverlayScript.Default.Hide();
		this.HideEndMessage();
	}
	
	/// <summary>
	/// True only in the end menu once a menu is actually set. The menu index is -1 again after
	/// RemoveMenu.
	/// </summary>
	public bool IsAtGameOver
	{
		get
		{
			return (this.currentPhase == AppScene.ClassicEndMenu && this.currentMenuIndex != -1);
		}
	}
	
	public void GoToLogin()
	{
		if (this.currentPhase != AppScene.LoginMenu)
		{
			this.SwitchScene(AppScene.LoginMenu, 1.2f);
		}
	}
	
	public void DidQuitClassic()
	{
		this.SwitchScene(AppScene.LoginMenu, 0.9f);
	}
	
	public void StartTutorial()
	{
		this.tableCtrl.Show(BlastBall.GameMode.ClassicTutorial1, null);
	}
	#endregion
	
	public void ShowBoostTutorial()
	{
		OverlayScript.Default.Show(OverlayStyle.BoostTutorial, -5.4f);
		OverlayScript.Default.SetTapCallback(0, this.gameObject, "HideBoostTutorial");
	}

	/// <summary>
	/// If the daily bonus state differs from ConsecutiveDays, the bonus is shown first and
	/// dailyFromTutorial is set. Otherwise the tutorial is marked done and the boost menu opens,
	/// with the boosts shown 0.05 s after the menu.
	/// </summary>
	public void HideBoostTutorial()
	{
		if (this.ConsecutiveDays != DailyBonusMenuScript.DailyStatus)
		{
			this.dailyFromTutorial = true;
			OverlayScript.Default.ShowDailyBonus(this.ConsecutiveDays, true);
		}
		else
		{
			TutorialController.SetTutorial(TutorialTypes.BoostTutorial,	true);
			
			OverlayScript.Default.Hide();
			this.boostCtrl.Reset();
			
			this.SwitchScene(AppScene.BoostMenu, 0.9f);
			this.boostCtrl.ClearDescription();
			
			this.DidEnterBoostMenu();
			this.objectCtrl.CallBack(this.gameObject, "ShowBoosts", 0.95f);
		}	
	}
	
	/// <summary>
	/// Clears two tutorial flags, which makes those tutorials count as not done.
	/// </summary>
	public void OptionsHelpTap()
	{
		TutorialController.SetTutorial(TutorialTypes.BombTutorial, false);
		TutorialController.SetTutorial(TutorialTypes.ScrewTutorial, false);
	}
	
	/// <summary>
	/// Boost content is scheduled at 0.7 s, and ShowGoBoostTutorial2 switches to the boost menu at
	/// 1 s and shows the boosts again 0.05 s later.
	/// </summary>
	public void ShowGoBoostTutorial()
	{
		this.tableCtrl.Clear();
		OverlayScript.Default.Hide();
		
		this.objectCtrl.CallBack(this.gameObject, "ShowBoosts", 0.7f);
		ObjectController.Default.CallBack(this.gameObject, "ShowGoBoostTutorial2", 1f);
		
	}
	
	public void ShowGoBoostTutorial2()
	{
		this.SwitchScene(AppScene.BoostMenu, 0f);
		this.DidEnterBoostMenu();
		this.objectCtrl.CallBack(this.gameObject, "ShowBoosts", 0.05f);
	}
	
	public void StartSquareTutorial()
	{
		this.SwitchScene(AppScene.ClassicScene, 0f);
		this.DidEnterGameMode();
	}

	public void EndGoTutorial()
	{
		this.tableCtrl.Clear();
		OverlayScript.Default.Hide();
		this.SwitchScene(AppScene.MainMenu, 0f);
		TutorialController.SetTutorial(TutorialTypes.GameTutorial,	true);
	}
	
	/// <summary>
	/// Always saves locally, and also saves to the backend when saveToBackend is true.
	/// </summary>
	public void SaveAccountData(bool saveToBackend)
	{
		Tool.Log("AppController.SaveAccountData()");
		
		AccSession.SaveLocally();
		if (saveToBackend)
		{
			AccSession.SaveToBackend();
		}
	}
	
	/// <summary>
	/// Reads the save count and last save index under device-suffixed keys and logs each account
	/// string from index 0 up to the count.
	/// </summary>
	public void ShowAccountData(string message)
	{
		int saves = PlayerPrefs.GetInt(keyAccSaves + "d" + currentDevice, 0);
		int last = PlayerPrefs.GetInt(keyLastAcc + "d" + currentDevice, 0);
		
		Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~ " + message + "\nsaves: " + saves + " lastSave: " + last);	
		
		for (int i = 0; i < saves; i++)
		{
			string save = PlayerPrefs.GetString(keyAcc + i, String.Empty);	
			Debug.Log("keyAcc" + i + " : " + save);
		}

	}
	
	public DateTime LastGameDate
	{
		get
		{
			return AccSession.CurrentStatus.lastGame;
		}
	}
	
	public int ConsecutiveDays
	{
		get
		{
			return AccSession.CurrentStatus.consecutiveDays;
		}
	}
	
	public int Games
	{
		get
		{
			return AccSession.CurrentStatus.games;
		}
	}
	
	/// <summary>
	/// The stored score only ever rises. The value sent to GameCenterController and to the local
	/// table is score*10 + Levels/18. Example: score 5000 with 36 levels gives 50002. The local
	/// entry uses the passed value, not the stored best.
	/// </summary>
	public int HighScore
	{
		get
		{
			return AccSession.CurrentStatus.score;
		}
		set
		{
			if (value > AccSession.CurrentStatus.score)
			{
				AccSession.CurrentStatus.score = value;
			}
			
			if (AccSession.CurrentStatus.score * 10 + this.Levels / 18 > GameCenterController.Score)
			{
				GameCenterController.SaveScore(AccSession.CurrentStatus.score * 10 + this.Levels / 18);
			}
			
			this.AddToLocalScores(value * 10 + this.Levels / 18);
		}
	}
	
	public int Levels
	{
		get
		{
			return AccSession.CurrentStatus.Levels;
		}
	}
	
	public int LevelGroup
	{
		get
		{
			return AccSession.CurrentStatus.levelGroup;
		}
	}
	
	public bool JustAdvanced
	{
		get
		{
			return AccSession.CurrentStatus.justAdvanced;
		}
	}
	
	public void SetMission(int mission, int status)
	{
		AccSession.CurrentStatus.SetMissionStatus(mission, status);
	}
	
	public int GetMission(int mission)
	{
		return AccSession.CurrentStatus.missionStatus[mission];
	}
	
	/// <summary>
	/// Looks up the goal in the three-mission block for the current levels. Example: Levels 7 gives
	/// 7/3*3 = 6, so mission index 1 checks Missions.info[7].
	/// </summary>
	public bool CurrentMissionCompleted(int index)
	{
		return (this.GetMission(index) == Missions.info[this.Levels / 3 * 3 + index].goal);
	}
	
	/// <summary>
	/// Bit 0, 1 and 2 stand for missions 0, 1 and 2. JustAdvanced sets all three (7). Example: only
	/// missions 0 and 2 complete gives 1+4 = 5.
	/// </summary>
	public int CurrentMissionByte()
	{
		return (this.JustAdvanced || this.CurrentMissionCompleted(0) ? 1 : 0) + (this.JustAdvanced || this.CurrentMissionCompleted(1) ? 2 : 0) + (this.JustAdvanced || this.CurrentMissionCompleted(2) ? 4 : 0);
	}
	
	/// <summary>
	/// Reads one bit of the boost mask. For an int, C# uses only the low five bits of the shift
	/// count.
	/// </summary>
	public bool IsBoostSelected(int boost)
	{
		return ((AccSession.CurrentStatus.boosts & (1 << boost)) != 0);
	}
	
	public void SetBoostSelected(int boost, bool selected)
	{
		int boosts = AccSession.CurrentStatus.boosts;
		
		if (selected)
		{

			// Masking with 31 keeps the shift inside the 32-bit mask.
			boosts |= (1 << (boost & 31));

		}
		else
		{
			
			boosts &= ~(1 << (boost & 31));
			
		}
		
		AccSession.CurrentStatus.boosts = boosts;
	}
	
	public void AddCompletedMission(int mission)
	{
		MissionScroll.main.AddCompletedMission(mission);
	}
	#region Account
	public void DidEndTutorial()
	{
		TutorialController.SetTutorial(TutorialTypes.GameTutorial, true);
		TutorialController.SetTutorial(TutorialTypes.FirstGame, true);
		this.tableCtrl.Clear();
		this.DidLeaveGameMode();
		this.ShowMainMenu(0f);
	}
	
	/// <summary>
	/// Achievement values are percentages. Example: n = 7 gives Played10 70, Played100 7 and
	/// Played1000 0.7. The score achievements use the stored best after the HighScore setter has
	/// run.
	/// </summary>
	public void FinishGame(int score)
	{
		this.HighScore = score;
		this.SaveAccountData(true);
		
		
		int n = AccSession.CurrentStatus.games;		
		
		
		GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Played1, (n >= 1? 100 : 0), true);
		GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Played10, (n >= 10? 100 : n * 10), true);
		GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Played100, (n >= 100? 100 : n), true);
		GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Played1000, (n >= 1000? 100d : n / 10d), true);
		
		if (this.HighScore > 10000)
		{
			GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Scored10k, 100, true);
		}
		
		if (this.HighScore > 50000)
		{
			GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Scored50k, 100, true);
		}
		
		if (this.HighScore > 100000)
		{
			GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Scored100k, 100, true);
		}
		
		if (this.HighScore > 250000)
		{
			GameCenterController.Default.DidCompleteAchievement(GameCenterController.AchievementType.Scored250k, 100, true);
		}
		
		aFriendsController.main.SetUser(AccSession.UserId, AccSession.UserName, AccSession.CurrentStatus.score, AccSession.CurrentStatus.Levels, true);
		NotificationController.Refresh();
	}
	
	public bool IsAtBoostMenu()
	{
		return (this.currentPhase == AppScene.BoostMenu);
	}
	
	/// <summary>
	/// The games counter rises here before the table shows. ShowTable runs when the tip overlay is
	/// tapped, and the menu is removed after 0.5 s.
	/// </summary>
	private void TapMainPlay()
	{
		TableScript.Default.Restart();
		OverlayScript.Default.Show(OverlayStyle.TipMessage);
		OverlayScript.Default.SetTapCallback(0, this.gameObject, "ShowTable");
		
		AccSession.CurrentStatus.games += 1;
		ObjectController.Default.CallBack(this.gameObject, "RemoveMenu", 0.5f);
		this.mainScrollList.Hide();
		this.mainScrollList.Enable(false);
	}
	
	private void TapMainVersus()
	{
		
	}
	
	
	/// <summary>
	/// Marks the tutorial done without playing it and opens the main menu after 1 s.
	/// </summary>
	public void DidSkipTutorial()
	{
		TutorialController.TutorialComplete = true;
		
		OverlayScript.Default.Hide();
		this.ShowMainMenu(1f);
	}
	
	/// <summary>
	/// Loads the logged-in identity into AccSession, then pushes it with the current score and
	/// levels to the friends controller, so both score lists refresh with the new user.
	/// </summary>
	public void DidLogin()
	{
		this.facebookCtrl.CheckState();
		
		AccSession.SetUser(aFacebookController.Id,	aFacebookController.Name);
		aFacebookController.main.LoadFriends();
		aFriendsController.main.SetUser(AccSession.UserId, AccSession.UserName, AccSession.CurrentStatus.score, AccSession.CurrentStatus.Levels, true);
		this.mainScrollList.Refresh();
		this.endScrollList.Refresh();
	}
	
	public void DidLogout()
	{
		this.facebookCtrl.CheckState();
		AccSession.SetLocalUser();
		aFriendsController.main.SetLocalUser();
	}
	#endregion Account
	/// <summary>
	/// The table is one string of name;score entries joined by '*'. Entries of three or fewer
	/// characters or without exactly two parts are skipped. The new score goes before the first
	/// entry it beats strictly, so ties rank after older entries. At most about 20 entries are
	/// written. Example: with the seed list, 75000 lands just before the 70000 entry.
	/// </summary>
	private void AddToLocalScores(int score)
	{
		string localS = PlayerPrefs.GetString(AppController.keyLocalScores, "Our heroes;100000*----------------;90000*Threes!;80000*Zengrams;70000*Hoplite;60000*100 Rogues;50000*Blockwick;40000*Trainyard;30000*Drop7;20000*Aqueduct;10000");
		string newS = String.Empty;
		string[] entries = localS.Split("*"[0]);
		int count = 0;
		bool added = false;
		for (int i = 0; (i < entries.Length && count < 20); i++)
		{
			if (entries[i].Length > 2)
			{
				string[] parts = entries[i].Split(";"[0]);
				if (parts.Length == 2)
				{
					if (added)
					{
						newS += entries[i] + "*";
						count ++;
					}
					else
					{
						int entryScore = calvovo.Parse.Int(parts[1]);
						if (score > entryScore)
						{
							added = true;
							// The name comes from Unity's Social local user when signed in there,
							// then the account name after a social login, and otherwise a
							// localized default label.
							newS += (GameCenterController.IsLoggedIn? Social.localUser.userName : (facebookCtrl.IsLoggedIn || facebookCtrl.HasLocalLog? AccSession.UserName : LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 1))) + ";" + score.ToString() + "*";
							count ++;
						}
						newS += entries[i] + "*";
						count ++;
					}
				}
			}
		}
		// A score that beat nothing is appended at the end only while fewer than 19 entries were
		// kept.
		if (!added && count < 19)
		{
			newS += (GameCenterController.IsLoggedIn? Social.localUser.userName : (facebookCtrl.IsLoggedIn || facebookCtrl.HasLocalLog? AccSession.UserName : LanguageScript.GetText(LanguageScript.StringType.MenuLabels, 1))) + ";" + score.ToString();
		}
		// Trims the trailing separator so that the next Split yields no empty entry.
		PlayerPrefs.SetString(AppController.keyLocalScores, newS.TrimEnd("*"[0]));
		
	}
	
	public void DidLoadGameCenterScores(string scoresData)
	{
		Tool.Log("AppController.DidLoadGameCenterScores(scoresData: " + scoresData + ")");
		this.gcScores = scoresData;
		this.mainScrollList.Refresh();
		this.endScrollList.Refresh();
	}
	
	public void DidShareScore(bool completed)
	{
		Tool.Log("AppController.DidShareScore(completed: " + completed + ")");
		if (completed)
		{
		}
	}
	
	#region Options Menu
	private void TapMainOptions()
	{
		this.SwitchScene(AppScene.OptionsMenu, 1.2f);
		TutorialController.CheckTutorialState();
		this.facebookCtrl.CheckState();
		this.mainScrollList.Hide();
		this.mainScrollList.Enable(false);
	}
	
	/// <summary>
	/// Which overlay shows depends on the completion flag, and both lead to DidTapTutorialButton,
	/// which flips that flag.
	/// </summary>
	private void TapOptionsTutorial()
	{
		if (TutorialController.TutorialComplete)
		{
			OverlayScript.Default.Show(OverlayStyle.TutorialReset);
		}
		else
		{
			OverlayScript.Default.Show(OverlayStyle.TutorialSkip);
		}
		OverlayScript.Default.SetTapCallback(0, this.gameObject, "DidTapTutorialButton");
	}

	/// <summary>
	/// Counts as logged in when either a live login or a stored local login exists, and then logs
	/// out. Otherwise it starts a login.
	/// </summary>
	public void TapOptionsFacebook()
	{
		if (!this.facebookCtrl.IsLoggedIn && !this.facebookCtrl.HasLocalLog)
		{
			this.facebookCtrl.Login();
		}
		else
		{
			this.facebookCtrl.Logout();
		}
	}
	
	private void DidTapTutorialButton()
	{
		OverlayScript.Default.Hide();
		TutorialController.TutorialComplete = !TutorialController.TutorialComplete;
	}
	
	private	void DidTapBoostTutorialButton()
	{
		OverlayScript.Default.Hide();
		TutorialController.BoostTutorialComplete = !TutorialController.BoostTutorialComplete;
	}
		
	private void TapOptionsAudio()
	{
		this.SwitchScene(AppScene.AudioMenu, 1.2f);
	}
	
	/// <summary>
	/// Does nothing while a sign-in is still in progress. Once signed in, it opens achievements.
	/// </summary>
	private void TapOptionsGameCenter()
	{
		if (!GameCenterController.IsLoggedIn && !GameCenterController.IsLoggingIn)
		{
			GameCenterController.Default.Authenticate();
		}
		else if (GameCenterController.IsLoggedIn)
		{
			GameCenterController.Default.ShowAchievements();
		}
	}
	
	private void TapOptionsLanguage()
	{
		OverlayScript.Default.Show(OverlayStyle.LanguageMessage);
	}
	
	private void TapOptionsBack()
	{
		this.ShowMainMenu(1.2f);
	}
	#endregion
	
	#region Audio
	/// <summary>
	/// Persists the new state at once, unlike the volumes, which are saved only in TapAudioBack.
	/// </summary>
	private void TapAudioMusic()
	{
		this.musicIsOn = !this.musicIsOn;
		this.musicLabel.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, this.musicIsOn ? 9 : 10);
		
		PlayerPrefs.SetInt("mus", this.musicIsOn ? 1 : 0);
		if (this.musicIsOn)
		{
			MusicController.Default.Play();
		}
		else
		{
			MusicController.Default.Stop();
		}
	}
	
	private void TapAudioSound()
	{
		this.soundIsOn = !this.soundIsOn;
		this.soundLabel.text = LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, this.soundIsOn ? 11 : 12);
		
		PlayerPrefs.SetInt("sou", this.soundIsOn ? 1 : 0);
		SoundController.Default.IsOn = this.soundIsOn;
	}
	
	/// <summary>
	/// Saves both volume levels, which were changed live by DidScrollTo, then returns to the
	/// options menu.
	/// </summary>
	private void TapAudioBack()
	{
		PlayerPrefs.SetFloat("sv", SoundController.Default.Volume);
		PlayerPrefs.SetFloat("mv", MusicController.Default.Volume);
		this.SwitchScene(AppScene.OptionsMenu, 1.2f);
	}
	#endregion
	#region Boost Menu
	/// <summary>
	/// Unlike TapMainPlay, this saves the increased game count to the backend right away.
	/// </summary>
	public void TapBoostPlay()
	{
		OverlayScript.Default.Show(OverlayStyle.TipMessage);
		OverlayScript.Default.SetTapCallback(0, this.gameObject, "ShowTable");
		
		AccSession.CurrentStatus.games += 1;
		this.SaveAccountData(true);
	}
	
	/// <summary>
	/// The table is rebuilt by TableReset 1 s later, the same delay as the scene switch.
	/// </summary>
	private void ShowTable()
	{
		OverlayScript.Default.Hide();
		this.SwitchScene(AppScene.ClassicScene, 1f);
		
		this.DidEnterGameMode();
		this.objectCtrl.CallBack(this.gameObject, "TableReset", 1f);
	}
	
	public void TapBoostMissions()
	{
		// Slides the boost menu 14 units off to the left and the mission scroll in. TapMissionBack
		// moves both back.
		iTween.MoveTo(this.menus[this.sceneMenu[(int)AppScene.BoostMenu]].gameObject, Vector3.left * 14f, 1f);
		MissionScroll.main.Show(0);
	}

	/// <summary>
	/// A level can start if it is the first one, or if it or the level before it has a nonzero
	/// status. Example: index 3 starts when levelStatus[2] is nonzero.
	/// </summary>
	public void DidTapMissionStart(int index)
	{
		if (index == 0 || GoSession.main.levelStatus[index] != 0 || GoSession.main.levelStatus[index - 1] != 0)
		{
			this.StartGame(index);
		}
	}
	
	/// <summary>
	/// Slides the missions menu 16 units right. DidHideMissions and ShowGoTable are both scheduled
	/// at 0.5 s, and currentLevel is set before either runs.
	/// </summary>
	public void StartGame(int atLevel)
	{
		iTween.MoveTo(this.menus[this.sceneMenu[(int)AppScene.MissionsScrollMenu]].gameObject, Vector3.right * 16f, 1f);
		BackgroundScript.SetPartStyle(false);
		ObjectController.Default.CallBack(this.gameObject, "DidHideMissions", 0.5f);
		this.currentLevel = atLevel;
		ObjectController.Default.CallBack(this.gameObject, "ShowGoTable", 0.5f);
	}
	
	/// <summary>
	/// The missions menu has slid out: the background part goes with it, as in MissionScroll.DidHide.
	/// </summary>
	private void DidHideMissions()
	{
		MissionScroll.main.DidHide();
	}
	
	/// <summary>
	/// Puts the table back at the origin with z -2 before it is rebuilt with the selected boosts.
	/// </summary>
	public void ShowGoTable()
	{
		this.tableCtrl.transform.position = new Vector3(0f, 0f, -2f);
		this.TableReset();
		this.SwitchScene(AppScene.ClassicScene, 0f);
		this.DidEnterGameMode();
	}
	
	/// <summary>
	/// From the boost menu it slides the menu back and closes the mission scroll. Otherwise it
	/// moves the table back from its slid-away spot and resumes play.
	/// </summary>
	public void TapMissionBack()
	{
		if (this.currentPhase == AppScene.BoostMenu)
		{
			iTween.MoveTo(this.menus[this.sceneMenu[(int)AppScene.BoostMenu]].gameObject, Vector3.zero, 1f);
			MissionScroll.main.Hide();
		}
		else
		{
			iTween.MoveTo(this.tableCtrl.gameObject, Vector3.zero, 1f);
			TableScript.Default.TapResume();
		}
	}
	
	public void TapMissionsMenu()
	{
		this.tableCtrl.TapQuitGame();
	}
	
	public void TapMissionContinue()
	{
		this.HideEndMessage();
	}
	
	private void TapBoostBack()
	{
		this.ShowMainMenu(1.6f);
	}
	
	private void CloseMissions()
	{
		OverlayScript.Default.Hide();
	}
	
	#endregion
	#region End Game
	/// <summary>
	/// The rate prompt comes at exactly four games, checked before this game increases the counter.
	/// </summary>
	private void TapEndPlay()
	{
		if (AccSession.CurrentStatus.games == 4)
		{
			this.ShowRateUsAlert();
		}
		this.endScrollList.Hide();
		this.endScrollList.Enable(false);
		OverlayScript.Default.Show(OverlayStyle.TipMessage);
		OverlayScript.Default.SetTapCallback(0, this.gameObject, "ShowTable");
		
		AccSession.CurrentStatus.games += 1;
		this.SaveAccountData(true);
	}
	
	private void TapEndMain()
	{
		if (AccSession.CurrentStatus.games == 4)
		{
			this.ShowRateUsAlert();
		}
		this.ShowMainMenu(1.1f);
		this.endScrollList.Hide();
		this.endScrollList.Enable(false);
	}
	#endregion
	
	private void DidEnterBoostMenu()
	{
	}
	
	private void DidEnterGameMode()
	{
		this.menuBubbles.ShouldPulse = false;
	}
	
	private void DidLeaveGameMode()
	{
		this.menuBubbles.ShouldPulse = true;
	}
	
	/// <summary>
	/// Scroll bar 1 drives music volume and scroll bar 2 drives sound volume. Other indices are
	/// ignored.
	/// </summary>
	public void DidScrollTo(int scrollIndex, float pos)
	{
		if (scrollIndex == 1)
		{
			MusicController.Default.Volume = pos;
		}
		else if (scrollIndex == 2)
		{
			SoundController.Default.Volume = pos;
		}
	}
	
	/// <summary>
	/// Only the end menu reacts, by scheduling UpdateEndCoins after 1 s.
	/// </summary>
	public void HideCoinMenu(bool didUnlockBoosts)
	{
		OverlayScript.Default.Hide();
		
		if (this.currentPhase == AppScene.BoostMenu)
		{
			
		}
		else if (this.currentPhase == AppScene.ClassicEndMenu)
		{
			ObjectController.Default.CallBack(this.gameObject, "UpdateEndCoins", 1f);
		}
		else
		{
			
		}
	}
	
	public void TapLeaderboardsFacebook()
	{
		Debug.Log("tap login");
		this.facebookCtrl.Login();
		this.BlinkOff(31);
	}
	
	public void TapLeaderboardsGameCenter()
	{
		Debug.Log("tap game center");
		GameCenterController.Default.Authenticate();
		this.BlinkOff(32);
	}
		
	public void TapLeaderboardsBuy()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralrinor.blastballmax");
	}
	
	public TextMesh[] facebookLoginText;
	public TextMesh[] gameCenterLoginText;
	/// <summary>
	/// The index packs two values: the ones digit chooses the labels (1 for the social login, 2 for
	/// the score service) and the tens digit counts blinks left. Example: BlinkOff(31) dims, then
	/// BlinkOn(31) lights and schedules BlinkOff(21), down to BlinkOn(11), which stops with the
	/// labels white.
	/// </summary>
	private void BlinkOn(int index)
	{
		
		int labelSet = index % 10;
		int blinksLeft = index / 10;
		if (labelSet == 1)
		{
			this.facebookLoginText[0].color = Color.white;
			this.facebookLoginText[1].color = Color.white;
		}
		else if (labelSet == 2)
		{
			this.gameCenterLoginText[0].color = Color.white;
			this.gameCenterLoginText[1].color = Color.white;
		}
		if (blinksLeft > 1)
		{
			ObjectController.Default.CallBack(this.gameObject, "BlinkOff", labelSet + 10 * (blinksLeft - 1), 0.1f);
		}
	}
	
	/// <summary>
	/// Dims the chosen labels to the muted colour and always schedules BlinkOn with the same index
	/// 0.1 s later. The count goes down only in BlinkOn.
	/// </summary>
	private void BlinkOff(int index)
	{
		int labelSet = index % 10;
		
		if (labelSet == 1)
		{
			this.facebookLoginText[0].color =  new Color(0.56f, 0.4196f, 0.42745f);
			this.facebookLoginText[1].color =  new Color(0.56f, 0.4196f, 0.42745f);
		}
		else if (labelSet == 2)
		{
			this.gameCenterLoginText[0].color =  new Color(0.56f, 0.4196f, 0.42745f);
			this.gameCenterLoginText[1].color =  new Color(0.56f, 0.4196f, 0.42745f);
		}
		ObjectController.Default.CallBack(this.gameObject, "BlinkOn", index, 0.1f);
	
	}
	
	/// <summary>
	/// Groups of three missions compare to LevelGroup. Earlier groups count as done, later ones as
	/// not done, and only the current group checks its stored status. Example: type 7 is group 2,
	/// so it is true when LevelGroup is 3.
	/// </summary>
	public bool MissionCompleted(MissionType missionType)
	{
		int missionGroup = (int)missionType / 3;
		if (missionGroup < this.LevelGroup)
		{
			return true;
		}
		else if (missionGroup > this.LevelGroup)
		{
			return false;
		}
		return AccSession.CurrentStatus.MissionCompleted((int)missionType % 3);
	}
	
	public bool MissionCompleted(int mission)
	{
		return AccSession.CurrentStatus.MissionCompleted(mission);
	}
	
	/// <summary>
	/// Works on the slot type%3. info -1 resets it. 11 adds 1 unless the slot holds 1, and 12 adds
	/// 2 unless it holds 2. 0 and 1 add 1, and values 2 to 10 change nothing.
	/// </summary>
	public void DidCompleteMission(MissionType missionType, int info)
	{
		int realmission = (int)missionType % 3;
		if (info == -1)
		{
			//reset
			this.SetMission(realmission, 0);
		}
		else if (info > 10)
		{
			//game mode
			if (info == 11)
			{
				if (this.GetMission(realmission) != 1)
					this.SetMission(realmission, this.GetMission(realmission) + 1);
			}
			if (info == 12)
			{
				if (this.GetMission(realmission) != 2)
					this.SetMission(realmission, this.GetMission(realmission) + 2);
			}
		}
		else if (info == 1)
		{
			this.SetMission(realmission, this.GetMission(realmission) + 1);
		}
		else if (info == 0)
		{
			this.SetMission(realmission, this.GetMission(realmission) + 1);
		}
	}
	
	public bool FirstGame
	{
		get
		{
			return this.tableCtrl.FirstGame;
		}
	}

	
	public void DidCompleteAdsVideo()
	{
		
	}
	
	public void ShowStoreAlert()
	{
		this.alertType = 1;
		Tool.ShowAlert("iTunes Store Error", "There was an error trying to connect to the iTunes Store.", string.Empty, "Cancel");
	}
	
	public void ShowRateUsAlert()
	{
		Tool.Log("AppController.ShowRateUsAlert()");
		this.alertType = 2;
		Tool.ShowAlert("BlastBall GO", LanguageScript.GetText(LanguageScript.StringType.SystemMessages, 0), LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, 4), LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, 5));
	}
	
	/// <summary>
	/// For the rate prompt, a message that parses to 1 opens the store page. The store error alert
	/// is only cleared.
	/// </summary>
	public void DidCloseAlert(string message)
	{
		Tool.Log("AppController.DidCloseAlert(message: " + message);
		if (this.alertType == 1)
		{
			this.alertType = 0;
		}
		else if (this.alertType == 2)
		{
			if (calvovo.Parse.Int(message) == 1)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralrinor.blastballgo");
			}
		}
	}
}
