// The AppScene builder: what the game's main scene file holds. The camera; AppController with its ten menus (in the
// order of AppController.AppScene, each an aMenu whose aButton2 buttons carry the index that DidReleaseButton switches
// on), its labels, volume bars and score panels; the mission scroll; OverlayScript with its buttons, language menu,
// daily bonus and mission tree; TableScript with its HUD, board and prefabs; the controllers. The layout is the
// screen of a 640 x 960 phone: x from -5.33 to 5.33, y from -8 to 8, menus at z = 0, the overlay in front at -4.8.
using UnityEngine;
using calvovo;

public static partial class Scenes
{
	static Transform scene;       // the scene being built
	static Transform prefabs;     // the prefabs (assets): never awake; Instantiate makes active copies
	/// <summary>
	/// Static, like scene and prefabs, so that the helpers below (PlayMenu, ScoresPanel, BoostMenu,
	/// EndMenu, BuildMissionScroll, BuildTable) can pass it as the target of their buttons or store
	/// it. BuildApp sets it before any of them runs and clears it at the end.
	/// </summary>
	static AppController app;
	/// <summary>
	/// Read by EndMenu, which hands it to the end script. Like app, it is set before the menu
	/// helpers run and cleared after Wake.
	/// </summary>
	static ObjectController objects;

	/// <summary>
	/// Builds the main scene in one pass. It makes the holder and an inactive prefab holder, then
	/// the main components, then the parts each helper builds, then AppController's fields, and
	/// last it hands the roots to Wake. Order matters: app and objects must exist before the menu
	/// helpers read them, and EndMenu must run before BuildTable, which copies app.endScript. The
	/// statics are cleared at the end, so a helper called outside BuildApp finds them null.
	/// </summary>
	static void BuildApp()
	{
		GameObject holder = Holder(App);
		scene = holder.transform;
		GameObject prefabHolder = new GameObject("Prefabs");
		// Made inactive before anything is put under it. AddComponent on an object that is active
		// in the hierarchy runs Awake at once, so this order keeps the prefab parts from waking
		// while they are built. The holder has no parent, so it sits outside the scene holder.
		prefabHolder.SetActive(false);
		prefabs = prefabHolder.transform;

		// The camera's object is the first entry of the roots handed to Wake.
		GameObject cam = MainCamera(scene);

		// the scene's main components first, so that every field below can point at them
		app = Obj("AppController", scene, 0f, 0f).AddComponent<AppController>();
		objects = Obj("ObjectController", scene, 0f, 0f).AddComponent<ObjectController>();
		SoundController sounds = Obj("SoundController", scene, 0f, 0f).AddComponent<SoundController>();
		MusicController music = Obj("MusicController", scene, 0f, 0f).AddComponent<MusicController>();
		EffectController effects = Obj("EffectController", scene, 0f, 0f).AddComponent<EffectController>();
		TutorialController tutorial = Obj("TutorialController", scene, 0f, 0f).AddComponent<TutorialController>();
		GameCenterController gameCenter = Obj("GameCenterController", scene, 0f, 0f).AddComponent<GameCenterController>();
		aFriendsController friends = Obj("aFriendsController", scene, 0f, 0f).AddComponent<aFriendsController>();
		aBackendController backend = Obj("aBackendController", scene, 0f, 0f).AddComponent<aBackendController>();
		aFacebookController facebook = Obj("aFacebookController", scene, 0f, 0f).AddComponent<aFacebookController>();
		aRevMobController ads = Obj("aRevMobController", scene, 0f, 0f).AddComponent<aRevMobController>();
		anInterfaceController input = Obj("anInterfaceController", scene, 0f, 0f).AddComponent<anInterfaceController>();
		GoSession goSession = Obj("GoSession", scene, 0f, 0f).AddComponent<GoSession>();
		OverlayScript overlay = Obj("Overlay", scene, 0f, 0f, -4.8f).AddComponent<OverlayScript>();
		TableScript table = Obj("Table", scene, 0f, 0f).AddComponent<TableScript>();

		// sounds and effects
		sounds.orbExplosion = Sound("orb explosion");
		sounds.fillupExplosion = Sound("fillup explosion");
		sounds.newBoostSound = Sound("new boost");
		music.music = Sound("music");
		// Both explosion arrays keep one order: black with the purple art, white with the yellow,
		// gray with the grey. The orb's glow in OrbPrefab keeps the purple, yellow, grey order
		// too.
		effects.explosions = new GameObject[] { Effect("ExplosionBlack", "explosion purple"), Effect("ExplosionWhite", "explosion yellow"), Effect("ExplosionGray", "explosion grey") };
		effects.screwExplosions = new GameObject[] { Effect("ScrewExplosionBlack", "screw explosion purple"), Effect("ScrewExplosionWhite", "screw explosion yellow"), Effect("ScrewExplosionGray", "screw explosion grey") };
		effects.useChanger = Effect("UseChanger", "colour change");
		effects.useRotation = Effect("UseRotation", "rotation");

		// ads: the game's own image ads, for when no ad comes
		ads.customBanner = Button("CustomBanner", ads.transform, 0f, -7.6f, 1, ads, "own banner", 6.4f, 1f, -5f);
		// The counts agree: two banner images with two links, and one screen image with one link.
		ads.bannerImages = Arts("own banner", 2, 6.4f, 1f);
		ads.bannerLinks = new string[] { "https://ads.example/banner1", "https://ads.example/banner2" };
		// Made inactive only after it is built. The full-screen ad below waits until its close
		// button, a child of it, has been added, so that button is hidden along with it.
		Inactive(ads.customBanner.gameObject);
		ads.customScreen = Button("CustomScreenAd", ads.transform, 0f, 0f, 2, ads, "own ad", 10f, 14f, -6f);
		ads.screenImages = Arts("own ad", 1, 10f, 14f);
		ads.screenLings = new string[] { "https://ads.example/screen1" };
		// At (4.6, 7.25) inside the 10 by 14 ad, whose edges are at x ±5 and y ±7, so close sits
		// near its top right corner.
		aButton2 adClose = Button("CustomScreenAdClose", ads.customScreen.transform, 4.6f, 7.25f, 3, ads, "close", 1f, 1f);
		Inactive(ads.customScreen.gameObject);

		// the background and the menu bubbles
		BackgroundScript background = Inactive(Obj("Background", scene, 0f, 0f, 10f)).AddComponent<BackgroundScript>();
		// A renderer with no sprite of its own here; the two full backgrounds, 16 and 17.75 units
		// high, are kept in the script's fields.
		Picture(background.gameObject, null);
		background.backgroundIPad = Art("background", 10.7f, 16f);
		background.backgroundIPhone5 = Art("background tall", 10.7f, 17.75f);
		// Two part images, the normal one and the tall one, at y -5 and 0.1 in front of the
		// background.
		background.backgroundPart = Pack<aSpritePack>("BackgroundPart", background.transform, 0f, -5f, -0.1f, new Sprite[] { Art("background part", 10.7f, 6f), Art("background part tall", 10.7f, 6f) });
		Inactive(background.backgroundPart.gameObject);
		BackgroundBubble bubble = Obj("BackgroundBubble", background.transform, 3f, 2f, -0.2f).AddComponent<BackgroundBubble>();
		Picture(bubble.gameObject, Art("background bubble"));
		// The shadow hangs 1 below the bubble and 0.05 behind it; it is the only entry of
		// bubble.shadow.
		GameObject shadow = Obj("BubbleShadow", bubble.transform, 0f, -1f, 0.05f);
		Picture(shadow, Art("bubble shadow"));
		bubble.shadow = new BackgroundShadow[] { shadow.AddComponent<BackgroundShadow>() };

		MenuBubbles menuBubbles = Obj("MenuBubbles", scene, 0f, 0f, 5f).AddComponent<MenuBubbles>();
		menuBubbles.objectCtrl = objects;
		// Both menu bubbles start at the centre. The heart bubble sits at y 6.6, the height of the
		// logo on the main menu with scores.
		menuBubbles.menuBubbles = new Transform[] { Picture("MenuBubble1", menuBubbles.transform, 0f, 0f, 0f, Art("menu bubble")).transform, Picture("MenuBubble2", menuBubbles.transform, 0f, 0f, 0f, Art("menu bubble")).transform };
		menuBubbles.heartbeatBubbles = new Transform[] { Picture("HeartBubble", menuBubbles.transform, 0f, 6.6f, 0f, Art("heart bubble", 2f, 2f)).transform };

		// the tutorial: the professor's chat at the top, the info at the bottom with the table's continue button (9)
		TutorialChatScript chat = Inactive(Obj("TutorialChat", tutorial.transform, -12f, 6.5f, -4f)).AddComponent<TutorialChatScript>();
		chat.message = Text("TutorialMessage", chat.transform, 0f, 0f, -0.1f, string.Empty);
		chat.professor = Picture("Professor", chat.transform, -4.4f, 0f, 0f, Art("professor"));
		// The info starts at x 12 and the chat above it at -12. Both are wholly beyond the
		// screen's edges at ±5.33.
		TutorialInfoScript info = Inactive(Obj("TutorialInfo", tutorial.transform, 12f, -3.5f, -4f)).AddComponent<TutorialInfoScript>();
		info.message = Text("TutorialInfoMessage", info.transform, 0f, 0.6f, -0.1f, string.Empty);
		// Continue, index 9, is sent to the table rather than to the tutorial. Its label,
		// ButtonLabels 2, is the one the missions' continue and the daily bonus's ok also use.
		Button("TutorialInfoContinue", info.transform, 0f, -0.9f, 9, table, LanguageScript.StringType.ButtonLabels, 2);
		tutorial.chat = chat;
		tutorial.info = info;
		// Both pointers are built under the prefab holder, like the other prefabs.
		tutorial.orbPointerPrefab = OrbPointer();
		tutorial.squarePointerPrefab = SquarePointer();

		// Builds everything under the overlay. Its code refers to neither app nor objects, so it
		// does not depend on what the menu helpers set.
		BuildOverlay(overlay);

		// AppController's menus, in the order of AppController.AppScene (None has none)
		aMenu[] menus = new aMenu[10];
		// Login and main menu come from the same PlayMenu and differ only in object names. The
		// main menu with scores below uses the same indices, 3 for play and 4 for options.
		menus[0] = PlayMenu("LoginMenu", "Login");
		menus[1] = PlayMenu("MainMenu", "Menu");

		aMenu main = Menu("MainMenuWithScores");
		Picture("Logo", main.transform, 0f, 6.6f, 0f, Art("logo", 6f, 2f));
		TextMesh mainFacebookLogin;
		// Its rows camera sits at x 100 and the end menu's at x 200, so each list's camera looks
		// at a place of its own, far outside the screen's ±5.33.
		app.mainScrollList = ScoresPanel("Main", main.transform, 1f, 100f, out mainFacebookLogin);
		Button("PlayButton", main.transform, 0f, -3.9f, 3, app, LanguageScript.StringType.ButtonLabels, 1);
		Button("BoostsButton", main.transform, 3.6f, -3.9f, 9, app, "boosts", 1.4f, 1.4f);
		Button("OptionsButton", main.transform, -3.9f, -5.6f, 4, app, "options", 1.2f, 1.2f);
		// Buy max, index 29, is the only button here with a MenuLabels text and a 5 by 1.4 size.
		Button("BuyMaxButton", main.transform, 1.2f, -5.6f, 29, app, LanguageScript.StringType.MenuLabels, 13, 5f, 1.4f);
		menus[2] = main;

		aMenu options = Menu("OptionsMenu");
		// The options buttons step down by 1.7, from y 5 to -1.8. Their indices (10, 6, 7, 11, 8)
		// are not in screen order, and back is 5.
		Button("AudioButton", options.transform, 0f, 5f, 10, app, LanguageScript.StringType.ButtonLabels, 6, 5f);
		Button("LanguageButton", options.transform, 0f, 3.3f, 6, app, LanguageScript.StringType.ButtonLabels, 7, 5f);
		// The button's label is read as the first child of its transform, so this line relies on
		// that order. The label is stored in gameCenterLoginText below.
		TextMesh leaderboardLabel = Button("LeaderboardButton", options.transform, 0f, 1.6f, 7, app, LanguageScript.StringType.ButtonLabels, 8, 5f).transform.GetChild(0).GetComponent<TextMesh>();
		// LabelledButton returns the label, whose parent holds the button; MissionPath and
		// BuildOverlay climb to it with transform.parent. Here the label itself goes to the
		// Facebook controller.
		facebook.loginText = LabelledButton("FacebookButton", options.transform, 0f, -0.1f, 11, app, 5f);
		tutorial.tutorialLabel = LabelledButton("TutorialButton", options.transform, 0f, -1.8f, 8, app, 5f);
		Button("OptionsBackButton", options.transform, 0f, -6f, 5, app, LanguageScript.StringType.ButtonLabels, 3);
		menus[3] = options;

		aMenu audio = Menu("AudioMenu");
		// The audio menu has the music label (13) with bar 1 just 1.5 below it, the sound label
		// (14) with bar 2, and back (12).
		app.musicLabel = LabelledButton("MusicButton", audio.transform, 0f, 4.5f, 13, app, 5f);
		app.musicScrollBar = ScrollBar("MusicBar", audio.transform, 0f, 3f, 1);
		app.soundLabel = LabelledButton("SoundButton", audio.transform, 0f, 0.5f, 14, app, 5f);
		app.soundScrollBar = ScrollBar("SoundBar", audio.transform, 0f, -1f, 2);
		Button("AudioBackButton", audio.transform, 0f, -6f, 12, app, LanguageScript.StringType.ButtonLabels, 3);
		menus[4] = audio;

		menus[5] = BoostMenu();
		menus[6] = MissionPath();
		// ClassicScene and VersusScene get only what Menu gives: the aMenu and its slide
		// transition.
		menus[7] = Menu("ClassicScene");
		// Fills app.endScrollList and app.endScript through out. Both are read further down, in
		// facebookLoginText and in BuildTable, so this call has to come first.
		menus[8] = EndMenu(out app.endScrollList, out app.endScript);
		menus[9] = Menu("VersusScene");

		// Built at x 14, off the right of the screen.
		MissionScroll missionScroll = BuildMissionScroll();
		// Has to follow EndMenu, because BuildTable copies app.endScript into the table.
		BuildTable(table, effects, background);

		// AppController's own fields
		app.objectCtrl = objects;
		app.facebookCtrl = facebook;
		app.backgroundScript = background;
		app.menus = menus;
		app.menuBubbles = menuBubbles;
		app.tableCtrl = table;
		app.boostCtrl = BoostController.Default;
		// Two clips, in the order "menu out" then "menu in".
		app.menuSounds = new AudioClip[] { Sound("menu out"), Sound("menu in") };
		// Empty arrays rather than null, since this scene builds no info or test buttons.
		app.infoButtons = new aButton2[0];
		app.testButtons = new TextMesh[0];
		// The custom banner and the full-screen ad's close button are passed as transforms.
		app.defaultBannerAd = ads.customBanner.transform;
		app.bannerCloseButton = adClose.transform;
		// One entry comes from the main menu's scores panel and one from the end menu's.
		app.facebookLoginText = new TextMesh[] { mainFacebookLogin, app.endScrollList.fbLoginButton };
		app.gameCenterLoginText = new TextMesh[] { leaderboardLabel, leaderboardLabel };

		// Awake in this order: the controllers before the screens, AppController last (its Awake starts the game)
		GameObject[] roots = {
			cam, objects.gameObject, sounds.gameObject, music.gameObject, effects.gameObject, gameCenter.gameObject,
			friends.gameObject, backend.gameObject, facebook.gameObject, ads.gameObject, input.gameObject,
			goSession.gameObject, tutorial.gameObject, background.gameObject, menuBubbles.gameObject,
			overlay.gameObject, table.gameObject, missionScroll.gameObject,
			app.mainScrollList.scrollCamera.gameObject, app.endScrollList.scrollCamera.gameObject, app.gameObject
		};
		// All ten menus, which Menu built under the scene holder, are moved to the scene's root
		// before waking. None of them is among the roots.
		foreach (aMenu menu in menus) {
			menu.transform.parent = null;
		}
		// By this point every reference above is set; Wake gets the holder and the roots in the
		// array's order.
		Wake(holder, roots);
		// Clears the statics so they keep no references to this scene's objects once it is built.
		// BuildApp sets them again on its next run.
		scene = prefabs = null;
		app = null;
		objects = null;
	}

	// ------------------------------------------------------------------ menus

	/// <summary>A screen of AppController.menus: hidden until shown, it slides in from the right and out to the left.</summary>
	static aMenu Menu(string name)
	{
		GameObject go = Inactive(Obj(name, scene, 0f, 0f));
		aMenu menu = go.AddComponent<aMenu>();
		aMenuTransition transition = go.AddComponent<aMenuTransition>();
		// Slides in over 0.5 s from x 12 to 0, and out from 0 to -12. Content within the screen's
		// ±5.33 stays out of sight at ±12, since 12 - 5.33 = 6.67 is more than 5.33.
		transition.inTransition = new aTransition { type = TransitionType.Move, duration = 0.5f, fromPos = new Vector3(12f, 0f, 0f), toPos = Vector3.zero };
		transition.outTransition = new aTransition { type = TransitionType.Move, duration = 0.5f, fromPos = Vector3.zero, toPos = new Vector3(-12f, 0f, 0f) };
		transition.deactivateOnHide = true;
		return menu;
	}

	/// <summary>The menus without scores (login and main menu): play and options.</summary>
	static aMenu PlayMenu(string name, string prefix)
	{
		aMenu menu = Menu(name);
		Picture(prefix + "Logo", menu.transform, 0f, 5f, 0f, Art("logo", 6f, 2f));
		// Play is index 3 and options 4, the same indices the main menu with scores uses.
		Button(prefix + "PlayButton", menu.transform, 0f, -1f, 3, app, LanguageScript.StringType.ButtonLabels, 1);
		Button(prefix + "OptionsButton", menu.transform, -3.9f, -5.6f, 4, app, "options", 1.2f, 1.2f);
		return menu;
	}

	/// <summary>A volume bar of the audio menu (index 1 music, 2 sound) with its knob.</summary>
	static aScrollBar ScrollBar(string name, Transform parent, float x, float y, int index)
	{
		GameObject go = Obj(name, parent, x, y, -0.1f);
		go.layer = InterfaceLayer;
		Picture(go, Art("volume bar", 4f, 0.3f));
		// The collider, 5 by 1, is larger than the 4 by 0.3 art. The length of 4 set below equals
		// the art's width.
		go.AddComponent<BoxCollider>().size = new Vector3(5f, 1f, 0.1f);
		aScrollBar bar = go.AddComponent<aScrollBar>();
		bar.index = index;
		bar.length = 4f;
		// The knob's name comes from the bar's: "MusicBar" gives "MusicKnob" and "SoundBar" gives
		// "SoundKnob". It starts at the bar's centre, 0.05 in front.
		bar.knob = Picture(name.Replace("Bar", "Knob"), go.transform, 0f, 0f, -0.05f, Art("volume knob", 0.6f, 0.6f)).transform;
		return bar;
	}

	/// <summary>A high score list (ScoresPanelScript): the tabs for friends (1) and the leaderboard or local scores
	/// (2), the rows drawn by a camera of its own, and the Facebook login that the friends' tab shows.</summary>
	static ScoresPanelScript ScoresPanel(string prefix, Transform menu, float y, float cameraX, out TextMesh facebookLogin)
	{
		GameObject go = Obj(prefix + "Scores", menu, 0f, y, 0f);
		go.layer = InterfaceLayer;
		BoxCollider area = go.AddComponent<BoxCollider>();
		// The 9 by 6 area matches the camera below, whose orthographicSize of 3 shows 6 units of
		// height.
		area.size = new Vector3(9f, 6f, 0.1f);
		Camera rows = Inactive(Obj(prefix + "ScoresCamera", scene, cameraX, 0f, -10f)).AddComponent<Camera>();
		rows.orthographic = true;
		rows.orthographicSize = 3f;
		// Unity draws cameras in order of depth, so this one draws after any camera of lower
		// depth.
		rows.depth = 1f;

		ScoresPanelScript panel = go.AddComponent<ScoresPanelScript>();
		panel.scrollArea = area;
		panel.scrollCamera = rows;
		panel.scoreEntry = ScoreEntry();
		panel.entrySpace = 0.7f;
		// The first row at 2.6 lies inside the camera's half-height of 3; rows are 0.7 apart.
		panel.entryTop = 2.6f;
		aButton2 friendsTab = Button(prefix + "FriendsTab", go.transform, -2.2f, 3.6f, 1, panel, "friends tab", 4f, 0.8f);
		aButton2 scoresTab = Button(prefix + "ScoresTab", go.transform, 2.2f, 3.6f, 2, panel, "scores tab", 4f, 0.8f);
		// Both tabs become state buttons with info 2; panel.leaderboardButtons keeps them in the
		// order friends, scores.
		foreach (aButton2 tab in new aButton2[] { friendsTab, scoresTab }) {
			tab.buttonStyle = aButton2.Style.StateButton;
			tab.info = 2;
		}
		panel.leaderboardButtons = new aButton2[] { friendsTab, scoresTab };

		// The login text sits at local z -0.5, in front of the panel. Its aLanguageButton picks
		// ButtonLabels 18.
		facebookLogin = Text(prefix + "FacebookLogin", go.transform, 0f, 0f, -0.5f, string.Empty);
		aLanguageButton language = facebookLogin.gameObject.AddComponent<aLanguageButton>();
		language.type = LanguageScript.StringType.ButtonLabels;
		language.index = 18;
		// The login button is a child of the text. It is index 2 sent to AppController, unlike the
		// scores tab, whose index 2 goes to the panel. It measures 8 by 3 and sits 0.05 behind the
		// text.
		Button(prefix + "FacebookLoginButton", facebookLogin.transform, 0f, 0f, 2, app, "facebook", 8f, 3f, 0.05f);
		// The button is a child of this text, so making the text inactive hides the button with
		// it.
		Inactive(facebookLogin.gameObject);
		panel.fbLoginButton = facebookLogin;
		return panel;
	}

	/// <summary>One row of a score list: rank and name, score, and the level's orb.</summary>
	static ScoreEntryScript ScoreEntry()
	{
		// Built under the prefab holder; the panel keeps it as scoreEntry.
		GameObject go = Obj("ScoreEntry", prefabs, 0f, 0f);
		ScoreEntryScript entry = go.AddComponent<ScoreEntryScript>();
		entry.nameLabel = Text("EntryName", go.transform, -1f, 0f, 0f, string.Empty);
		entry.scoreLabel = Text("EntryScore", go.transform, 3f, 0f, 0f, string.Empty);
		entry.levelOrb = Pack<aSpritePack>("EntryLevel", go.transform, -4f, 0f, 0f, Arts("level orb", 5, 0.5f, 0.5f));
		return entry;
	}

	/// <summary>The boost menu: ten boosts (BoostMenuScript, buttons 1 to 10), what the last one tapped does
	/// (BoostController), back (17), play (18) and the missions (19).</summary>
	static aMenu BoostMenu()
	{
		aMenu menu = Menu("BoostMenu");
		BoostMenuScript boosts = menu.gameObject.AddComponent<BoostMenuScript>();
		boosts.boostShowSound = Sound("boost show");
		boosts.boosts = new aButton2[10];
		boosts.boostSelection = new BoostSelection2[10];
		for (int i = 0; i < 10; i++) {
			// Two rows of five: x = -4 + (i % 5) * 2 gives -4, -2, 0, 2, 4, with y 2.8 for boosts
			// 1 to 5 and 0.8 for 6 to 10. For example i = 7 gives x 0, y 0.8 and index 8.
			aButton2 boost = Button("Boost" + (i + 1), menu.transform, -4f + (i % 5) * 2f, i < 5 ? 2.8f : 0.8f, i + 1, boosts, "boost " + (i + 1), 1.6f, 1.6f);
			boosts.boosts[i] = boost;
			// Each boost gets its own selection as a child, at the boost's centre.
			boosts.boostSelection[i] = Selection("Boost" + (i + 1) + "Selection", boost.transform, 0f, 0f);
		}

		GameObject info = Obj("BoostInfo", menu.transform, 0f, 5.6f);
		BoostController boostCtrl = info.AddComponent<BoostController>();
		boostCtrl.titleLabel = Text("BoostTitle", info.transform, 0f, 0.9f, 0f, string.Empty);
		boostCtrl.descriptionLabel = Text("BoostDescription", info.transform, 0f, -0.4f, 0f, string.Empty);
		// the message cycle runs on an object of its own that stays active, so that its last round still arrives after
		// End when the menu has gone; its label is on the menu
		BoostMessagesScript messages = Obj("BoostMessages", scene, 0f, 0f).AddComponent<BoostMessagesScript>();
		// A single label, which starts with BoostMessages text 1.
		messages.labels = new TextMesh[] { Text("BoostMessage", menu.transform, 0f, -1.2f, 0f, LanguageScript.StringType.BoostMessages, 1) };
		boostCtrl.messages = messages;

		// Missions (19), back (17) and play (18) are all sent to AppController.
		Button("BoostMissionsButton", menu.transform, 0f, -3.4f, 19, app, "missions", 3f, 1.2f);
		Button("BoostBackButton", menu.transform, -3f, -6f, 17, app, LanguageScript.StringType.ButtonLabels, 3);
		Button("BoostPlayButton", menu.transform, 3f, -6f, 18, app, LanguageScript.StringType.ButtonLabels, 1);
		return menu;
	}

	/// <summary>The missions menu: the path of the 250 levels (WavyScrollScript, with GoSession's status per level),
	/// back (1), store (2), and the level's info with its start button (3).</summary>
	static aMenu MissionPath()
	{
		aMenu menu = Menu("MissionsScrollMenu");
		GameObject go = Obj("MissionPath", menu.transform, 0f, 0f, 0.5f);
		go.layer = InterfaceLayer;
		// The 10.6 by 16 collider covers the screen, at z 0.5, behind the other items of the menu.
		go.AddComponent<BoxCollider>().size = new Vector3(10.6f, 16f, 0.1f);
		WavyScrollScript path = go.AddComponent<WavyScrollScript>();

		GameObject slot = Obj("MissionSlot", prefabs, 0f, 0f);
		slot.layer = InterfaceLayer;
		slot.AddComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 0.1f);
		MissionSlotScript slotScript = slot.AddComponent<MissionSlotScript>();
		// Four states in the order open, done, done well, done best. As an aStateSprite, its
		// GetSprite gives the current index, 0 to 3 here.
		slotScript.statusIcon = Pack<aStateSprite>("MissionSlotStatus", slot.transform, 0f, 0f, 0f, new Sprite[] { Art("level open"), Art("level done"), Art("level done well"), Art("level done best") });
		slotScript.numberLabel = Text("MissionSlotNumber", slot.transform, 0f, 0f, -0.1f, string.Empty);
		path.slotPrefab = slotScript;

		path.messageLabel = Text("MissionPathMessage", menu.transform, 1.5f, 5.5f, -1f, string.Empty);
		// Back (1) and store (2) are sent to the path script. The aButton2 is taken from the
		// parent of the label that LabelledButton returns.
		path.backButton = LabelledButton("MissionPathBack", menu.transform, -3f, -6.5f, 1, path, 3f).transform.parent.GetComponent<aButton2>();
		path.storeButton = LabelledButton("MissionPathStore", menu.transform, 3f, -6.5f, 2, path, 3f).transform.parent.GetComponent<aButton2>();
		path.professorLine = Picture("ProfessorLine", menu.transform, 3.2f, 2.1f, 0.1f, Art("professor line")).transform;
		path.chatBox = Picture("MissionChatBox", menu.transform, 5.2f, 1.75f, -0.1f, Art("chat box", 5f, 2f)).transform;
		path.infoBars = Obj("MissionInfoBars", menu.transform, 5.2f, -2f, -2f).transform;

		// Local z -8 puts the level info in front of the path (0.5) and the info bars (-2). Its
		// full-screen collider is in front of the path's.
		GameObject infoGo = Inactive(Obj("MissionInfo", menu.transform, 0f, 0f, -8f));
		infoGo.layer = InterfaceLayer;
		infoGo.AddComponent<BoxCollider>().size = new Vector3(10.6f, 16f, 0.1f);
		MissionInfoScript info = infoGo.AddComponent<MissionInfoScript>();
		info.overlay = Picture("MissionInfoShade", infoGo.transform, 0f, 0f, 0.1f, Art("shade", 10.7f, 16f));
		info.chatBox = Picture("MissionInfoChat", infoGo.transform, 0f, 0f, -0.1f, Art("chat box", 5f, 2f)).transform;
		info.missionSlot = Obj("MissionInfoLevel", infoGo.transform, 0f, 2.25f, -0.1f).transform;
		info.missionLevel = Text("MissionInfoLevelNumber", info.missionSlot, 0f, 0f, -0.1f, string.Empty);
		info.slots = new Transform[3];
		for (int i = 0; i < 3; i++) {
			// Three star slots at x = -1.5 + i * 1.5, that is -1.5, 0 and 1.5.
			info.slots[i] = Picture("MissionInfoStars" + (i + 1), infoGo.transform, -1.5f + i * 1.5f, 0.25f, -0.1f, Art("stars " + (i + 1))).transform;
		}
		// Times are shown only under the second and third star slots, as children 0.7 below them.
		info.time2dots = Text("MissionInfoTime2", info.slots[1], 0f, -0.7f, -0.1f, string.Empty);
		info.time3dots = Text("MissionInfoTime3", info.slots[2], 0f, -0.7f, -0.1f, string.Empty);
		info.button = Button("MissionStartButton", infoGo.transform, 0f, -1.25f, 3, path, LanguageScript.StringType.ButtonLabels, 1).transform;
		// This Button overload takes no z, so the start button's depth, -1, is set afterwards at
		// the same x and y.
		info.button.localPosition = new Vector3(0f, -1.25f, -1f);
		path.missionInfo = info;
		return menu;
	}

	/// <summary>The end menu (ClassicEndScript): the score, balls placed and rows blasted, the scores, back to the
	/// main menu (15) and play again (16).</summary>
	static aMenu EndMenu(out ScoresPanelScript scores, out ClassicEndScript end)
	{
		aMenu menu = Menu("ClassicEndMenu");
		end = menu.gameObject.AddComponent<ClassicEndScript>();
		end.appCtrl = app;
		end.objectCtrl = objects;
		end.orbShowEffect = Sound("orb show");
		end.missionSound = Sound("mission");
		// The score text gets a BlastLabel and is stored as that, not as the TextMesh.
		end.endgameScoreLabel = Text("EndScore", menu.transform, 0f, 6.4f, 0f, string.Empty).gameObject.AddComponent<BlastLabel>();
		Text("BallsPlacedCaption", menu.transform, -2f, 5.2f, 0f, LanguageScript.StringType.MenuLabels, 2);
		// Captions sit left at x -2 and their counters right at 2.5; the two rows are 0.8 apart.
		end.orbsLabel = Counter("BallsPlaced", menu.transform, 2.5f, 5.2f);
		Text("RowsBlastedCaption", menu.transform, -2f, 4.4f, 0f, LanguageScript.StringType.MenuLabels, 3);
		end.rowsLabel = Counter("RowsBlasted", menu.transform, 2.5f, 4.4f);
		TextMesh facebookLogin;
		// Its Facebook label is not stored here. BuildApp reads it back through
		// app.endScrollList.fbLoginButton.
		scores = ScoresPanel("End", menu.transform, -0.5f, 200f, out facebookLogin);
		end.scrollList = scores;
		// Main menu (15) and play again (16) are sent to AppController.
		Button("EndMainButton", menu.transform, -3f, -5.9f, 15, app, LanguageScript.StringType.ButtonLabels, 3);
		Button("EndPlayButton", menu.transform, 3f, -5.9f, 16, app, LanguageScript.StringType.ButtonLabels, 1);
		return menu;
	}

	/// <summary>A number that counts up (ScoreScript on its TextMesh).</summary>
	static ScoreScript Counter(string name, Transform parent, float x, float y)
	{
		TextMesh text = Text(name, parent, x, y, 0f, string.Empty);
		ScoreScript counter = text.gameObject.AddComponent<ScoreScript>();
		// The counter's label is the TextMesh on its own object. BuildTable reads it back through
		// scoreScript.scoreLabel.
		counter.scoreLabel = text;
		return counter;
	}

	/// <summary>The missions of the level groups, three a tier (MissionScroll with three MissionRepeatingParts), out
	/// of sight on the right until shown: back (27), main menu (26), continue (28).</summary>
	static MissionScroll BuildMissionScroll()
	{
		GameObject go = Obj("MissionScroll", scene, 14f, 0f);
		MissionScroll scroll = go.AddComponent<MissionScroll>();
		// partsCount is 30, while only three part objects are built below.
		scroll.partsCount = 30;
		scroll.missionCompletion = Sound("mission completed");
		scroll.parts = new aRepeatingScrollPart[3];
		for (int p = 0; p < 3; p++) {
			// Tiers sit at y = 5.5 - p * 8.9, that is 5.5, -3.4 and -12.3, spaced by the part
			// height of 8.9, at z 11.
			GameObject partGo = Obj("MissionTier" + (p + 1), go.transform, 0f, 5.5f - p * 8.9f, 11f);
			MissionRepeatingPart part = partGo.AddComponent<MissionRepeatingPart>();
			part.height = 8.9f;
			part.connectionUp = Picture("TierConnection", partGo.transform, 0f, 4.2f, 0f, Art("tier connection")).transform;
			part.rewardLabel = Text("TierReward", partGo.transform, 0f, 3.2f, 0f, string.Empty).gameObject.AddComponent<aLabel>();
			part.missionLabels = new aLabel[3];
			part.missionIcons = new aStateSprite[3];
			part.profilePictures = new ProfilePictureScript[3];
			part.missionCount = new TextMesh[3];
			part.tutorialButtons = new Transform[0];
			for (int i = 0; i < 3; i++) {
				// Mission rows within a tier sit at y 1.8, 0 and -1.8.
				float y = 1.8f - i * 1.8f;
				part.missionCount[i] = Text("MissionNumber", partGo.transform, -4.2f, y, -0.1f, string.Empty);
				// Each mission orb has five sprites to choose from.
				part.missionIcons[i] = Pack<aStateSprite>("MissionOrb", partGo.transform, -4.2f, y, 0f, Arts("mission orb", 5));
				part.missionLabels[i] = Text("MissionText", partGo.transform, 0.3f, y, 0f, string.Empty).gameObject.AddComponent<aLabel>();
				GameObject picture = Obj("FriendPicture", partGo.transform, 4.3f, y, 0f);
				ProfilePictureScript profile = picture.AddComponent<ProfilePictureScript>();
				// A renderer with no sprite yet; the profile script holds it.
				profile.spriteRenderer = Picture(picture, null);
				part.profilePictures[i] = profile;
			}
			scroll.parts[p] = part;
		}
		// All three buttons sit on the row at y -7 and are sent to AppController: back 27, main
		// menu 26, continue 28.
		scroll.backButton = Button("MissionsBackButton", go.transform, -3f, -7f, 27, app, LanguageScript.StringType.ButtonLabels, 3);
		scroll.menuButton = Button("MissionsMenuButton", go.transform, 3f, -7f, 26, app, "main menu", 3f, 1f);
		scroll.continueButton = Button("MissionsContinueButton", go.transform, 0f, -7f, 28, app, LanguageScript.StringType.ButtonLabels, 2);
		FlashEffectScript flash = scroll.continueButton.gameObject.AddComponent<FlashEffectScript>();
		// The flash paints with the continue button's own SpriteRenderer, so Button has to put one
		// on the button object for GetComponent to find it.
		flash.painter = scroll.continueButton.GetComponent<SpriteRenderer>();
		scroll.continueButtonEffect = flash;
		return scroll;
	}

	// ------------------------------------------------------------------ the overlay

	/// <summary>The overlay: its bubbles, the collider that stops touches to what is behind, title and message, ok (1)
	/// and cancel (2) and "no thanks" (2), the extra objects of OverlayScript's styles (the daily bonus and the
	/// language menu among them), the image tips, the info text and the mission tree.</summary>
	static void BuildOverlay(OverlayScript overlay)
	{
		Transform o = overlay.transform;
		overlay.bubbles = new Transform[6];
		for (int i = 0; i < overlay.bubbles.Length; i++) {
			Transform bubble = Picture("OverlayBubble" + (i + 1), o, 0f, 0f, 0.3f, Art("overlay bubble")).transform;
			// Bubbles start at zero size in x and y, so they are not seen until scaled up.
			bubble.localScale = new Vector3(0f, 0f, 1f);
			overlay.bubbles[i] = bubble;
		}
		GameObject blocker = Inactive(Obj("OverlayBlocker", o, 0f, 0f, 0f));
		blocker.layer = InterfaceLayer;
		// The blocker's 12 by 18 collider is larger than the 10.67 by 16 screen. The next line
		// reads it back with GetComponent.
		blocker.AddComponent<BoxCollider>().size = new Vector3(12f, 18f, 0.1f);
		overlay.overlayCollider = blocker.GetComponent<BoxCollider>();

		overlay.titleLabel = Text("OverlayTitle", o, 0f, 6f, -0.1f, string.Empty);
		overlay.messageLabel = Text("OverlayMessage", o, 0f, 3f, -0.1f, string.Empty);
		// Ok (1) sits at x 2 and cancel (2) at -2, both at y -6. Both are made inactive just
		// below.
		overlay.okButtonLabel = LabelledButton("OverlayOk", o, 2f, -6f, 1, overlay, 3.5f);
		overlay.okButton = overlay.okButtonLabel.transform.parent.GetComponent<aButton2>();
		overlay.cancelButtonLabel = LabelledButton("OverlayCancel", o, -2f, -6f, 2, overlay, 3.5f);
		overlay.cancelButton = overlay.cancelButtonLabel.transform.parent.GetComponent<aButton2>();
		Inactive(overlay.okButton.gameObject);
		Inactive(overlay.cancelButton.gameObject);
		overlay.infoText = Inactive(Text("OverlayInfo", o, 0f, -3.6f, -0.1f, string.Empty).gameObject);

		// These three are built before extraObjects because that array holds the bonus menu's and
		// the language menu's objects.
		overlay.missionTree = MissionTree(o);
		overlay.languageMenu = LanguageMenu(o);
		overlay.bonusMenu = DailyBonus(o);
		// Eight entries: the bonus menu at index 3, the language menu at 4 and the full-game ad at
		// 7. The pictures share the place (0, -1) and the size 6 by 4.
		overlay.extraObjects = new GameObject[] {
			Inactive(Picture("TutorialMidPicture", o, 0f, -1f, -0.1f, Art("tutorial picture 2", 6f, 4f)).gameObject),
			Inactive(Picture("OverlayPicture", o, 0f, -1f, -0.1f, Art("tutorial picture", 6f, 4f)).gameObject),
			Inactive(Picture("OverlayPicture2", o, 0f, -1f, -0.1f, Art("overlay picture", 6f, 4f)).gameObject),
			overlay.bonusMenu.gameObject,
			overlay.languageMenu.gameObject,
			Inactive(Picture("BrainpowerTip", o, 0f, -1f, -0.1f, Art("brainpower tip", 6f, 4f)).gameObject),
			Inactive(Picture("BrainpowerInfo", o, 0f, -1f, -0.1f, Art("brainpower info", 6f, 4f)).gameObject),
			MaxAd(overlay, o),
		};
		// Four tips, 6 by 6, at the overlay's centre, named "image tip 1" to "image tip 4".
		overlay.imageTips = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			overlay.imageTips[i] = Inactive(Picture("ImageTip" + (i + 1), o, 0f, 0f, -0.1f, Art("image tip " + (i + 1), 6f, 6f)).gameObject);
		}
	}

	/// <summary>The picture of the second ad for the full game, with its "no thanks" button (2), which shows late.</summary>
	static GameObject MaxAd(OverlayScript overlay, Transform o)
	{
		GameObject ad = Inactive(Picture("MaxAdPicture", o, 0f, -1f, -0.1f, Art("full game ad", 6f, 4f)).gameObject);
		// No thanks uses index 2 on the overlay, the same index as cancel. As a child of the ad,
		// it is shown and hidden with the ad.
		overlay.noBuyButton = Button("OverlayNoThanks", ad.transform, -2f, -5f, 2, overlay, LanguageScript.StringType.ButtonLabels, 21, 3.5f);
		return ad;
	}

	/// <summary>The mission tree of the end overlays: 18 small orbs a level, and 5 big ones.</summary>
	static MissionTreeScript MissionTree(Transform o)
	{
		GameObject go = Obj("MissionTree", o, 0f, -1f, -0.1f);
		MissionTreeScript tree = go.AddComponent<MissionTreeScript>();
		tree.orbs = new Transform[18];
		for (int i = 0; i < 18; i++) {
			// Two rows of nine: x = -4.25 + (i % 9) * 1.06 runs from -4.25 to 4.23, with y 0.6 for
			// the first nine and -0.4 for the rest. For example i = 10 gives x -3.19, y -0.4.
			tree.orbs[i] = Inactive(Picture("LevelOrb" + (i + 1), go.transform, -4.25f + (i % 9) * 1.06f, i < 9 ? 0.6f : -0.4f, 0f, Art("level orb", 0.8f, 0.8f)).gameObject).transform;
		}
		tree.bigOrbs = new Transform[5];
		for (int i = 0; i < 5; i++) {
			// The big orbs sit at x = -3 + i * 1.5, that is -3, -1.5, 0, 1.5 and 3, on one row at
			// y -1.8.
			tree.bigOrbs[i] = Inactive(Picture("BigLevelOrb" + (i + 1), go.transform, -3f + i * 1.5f, -1.8f, 0f, Art("big level orb", 1.2f, 1.2f)).gameObject).transform;
		}
		tree.orbShow = Sound("level orb");
		tree.orbExplosion = Sound("level explosion");
		return tree;
	}

	/// <summary>The language question: a button for each language (1 to 4) and ok (0).</summary>
	static LanguageMenuScript LanguageMenu(Transform o)
	{
		GameObject go = Inactive(Obj("LanguageMenu", o, 0f, 0f, -0.2f));
		LanguageMenuScript menu = go.AddComponent<LanguageMenuScript>();
		// Button indices follow this order: English 1, Dutch 2, German 3, Spanish 4, at y 3, 1.4,
		// -0.2 and -1.8. LanguageScript.languageNames needs at least four entries, or reading
		// index i throws.
		string[] names = { "English", "Dutch", "German", "Spanish" };
		menu.languageLabels = new TextMesh[names.Length];
		for (int i = 0; i < names.Length; i++) {
			aButton2 button = Button("Language" + names[i], go.transform, 0f, 3f - i * 1.6f, i + 1, menu, "button", 5f, 1.2f);
			menu.languageLabels[i] = Text("Language" + names[i] + "Label", button.transform, 0f, 0f, -0.05f, LanguageScript.languageNames[i]);
		}
		// Ok has index 0 and is made inactive.
		menu.okButton = Button("LanguageOk", go.transform, 0f, -4f, 0, menu, LanguageScript.StringType.ButtonLabels, 0);
		Inactive(menu.okButton.gameObject);
		// One bold and one plain font with their materials, for the selected label and the others.
		menu.selectedFont = new Font("bold font");
		menu.unselectedFont = new Font("font");
		menu.selectedMaterial = Paint("bold font");
		menu.unselectedMaterial = Paint("font");
		return menu;
	}

	/// <summary>The daily bonus: the ten days with their boosts, today's boost, claim it (1) and continue (2).</summary>
	static DailyBonusMenuScript DailyBonus(Transform o)
	{
		GameObject go = Inactive(Obj("DailyBonus", o, 0f, 0f, -0.2f));
		DailyBonusMenuScript bonus = go.AddComponent<DailyBonusMenuScript>();
		bonus.dayTexts = new TextMesh[10];
		bonus.boostIcons = new SpriteRenderer[10];
		for (int i = 0; i < 10; i++) {
			// The same grid as the boost menu, two rows of five at y 3.4 and 0.8. Each day's text
			// sits 1 below its icon.
			float x = -4f + (i % 5) * 2f, y = i < 5 ? 3.4f : 0.8f;
			// Day art runs from "boost 1" to "boost 10", the names the boost menu's buttons use.
			bonus.boostIcons[i] = Picture("BonusDay" + (i + 1), go.transform, x, y, 0f, Art("boost " + (i + 1), 1.4f, 1.4f));
			bonus.dayTexts[i] = Text("BonusDay" + (i + 1) + "Text", go.transform, x, y - 1f, -0.05f, string.Empty);
		}
		// Ten boost sprites, as for the HUD's boost counters.
		bonus.currentBonus = Pack<aSpritePack>("TodaysBoost", go.transform, 0f, -2f, 0f, Arts("boost", 10, 1.6f, 1.6f));
		bonus.currentBonusLabel = Text("TodaysBoostName", go.transform, 0f, -3.3f, -0.05f, string.Empty);
		// Claim (1) and ok (2) share one spot at y -5.2; ok is made inactive.
		bonus.claimButton = Button("ClaimButton", go.transform, 0f, -5.2f, 1, bonus, LanguageScript.StringType.MenuLabels, 4);
		bonus.okButton = Button("BonusOkButton", go.transform, 0f, -5.2f, 2, bonus, LanguageScript.StringType.ButtonLabels, 2);
		Inactive(bonus.okButton.gameObject);
		bonus.boostSelection = Selection("BonusDaySelection", go.transform, 0f, 0f);
		// This selection is a child of today's boost, while the day selection above is on the
		// menu.
		bonus.currentBoostSelection = Selection("TodaysBoostSelection", bonus.currentBonus.transform, 0f, 0f);
		return bonus;
	}

	// ------------------------------------------------------------------ the table

	/// <summary>The table (TableScript): the board (an aMenu the squares go into), the HUD (interfaces[0]: score,
	/// multiplier, turns, time bar, pause (7) and info (8), the orb slot, the boost slots (10, the Rewind boost) with
	/// their counters), the looping sounds, and the prefabs of orbs, squares and effects.</summary>
	static void BuildTable(TableScript table, EffectController effects, BackgroundScript background)
	{
		Transform t = table.transform;
		// The orb prefab is built first because the square prefab gets it.
		table.orbPrefab = OrbPrefab();
		table.squarePrefab = SquarePrefab(table.orbPrefab);
		table.scoreBubble = ScoreBubblePrefab();
		// The flying multiplier is a prefab at z -2.5, with the six multiplier sprites.
		table.flyingMultiplier = Pack<aSpritePack>("FlyingMultiplier", prefabs, 0f, 0f, -2.5f, Multipliers()).gameObject;
		table.flyingMultiplier.AddComponent<FlyingMultiplierScript>();
		GameObject circle = Obj("CircleEffect", prefabs, 0f, 0f);
		Picture(circle, Art("row circle"));
		circle.AddComponent<aFlashEffect>();
		table.circleEffect = circle;

		// The board is an inactive aMenu under the table.
		table.table = Inactive(Obj("Board", t, 0f, 0f)).AddComponent<aMenu>();

		aMenu hud = Inactive(Obj("GameInterface", t, 0f, 0f)).AddComponent<aMenu>();
		// interfaces has a single entry, the HUD.
		table.interfaces = new aMenu[] { hud };
		table.scoreScript = Counter("Score", hud.transform, 0f, 7.3f);
		// Counter places the score at z 0; this moves it to -1, the depth of the other HUD items.
		table.scoreScript.transform.localPosition = new Vector3(0f, 7.3f, -1f);
		// The score label and the score menu are the counter's own TextMesh and object.
		table.scoreLabel = table.scoreScript.scoreLabel;
		table.scoreMenu = table.scoreScript.gameObject;
		// Pause (7) and info (8) sit at x -4.6 and 4.6, on the score's row at y 7.3.
		table.quitButton = Button("PauseButton", hud.transform, -4.6f, 7.3f, 7, table, "pause", 1f, 1f, -1f);
		table.infoButton = Button("InfoButton", hud.transform, 4.6f, 7.3f, 8, table, "info", 1f, 1f, -1f);
		// A second call to Multipliers gives the HUD a sprite array of its own.
		table.multiplierMenu = Pack<aSpritePack>("Multiplier", hud.transform, -3.6f, 6.3f, -1f, Multipliers(), 0);
		table.turnsLabel = Text("TurnsLeft", hud.transform, 3.6f, 6.3f, -1f, string.Empty);
		GameObject timeBar = Obj("TimeBar", hud.transform, 0f, 6.3f, -1f);
		TimeBarScript timer = timeBar.AddComponent<TimeBarScript>();
		timer.glowSprite = Art("time glow", 4f, 0.4f);
		// The glow sits 0.05 behind the bar.
		timer.timeGlow = Picture("TimeGlow", timeBar.transform, 0f, 0f, 0.05f, timer.glowSprite);
		timer.barSprite = Art("time bar", 4f, 0.3f);
		// The fill sits at x -2, half of the bar's 4-unit width left of the centre.
		timer.timeBar = Picture("TimeBarFill", timeBar.transform, -2f, 0f, 0f, timer.barSprite);
		table.timerBar = timer;
		GameObject slot = Obj("OrbSlot", hud.transform, 0f, -6.2f, -1f);
		Picture(slot, Art("orb slot", 1.3f, 1.3f));
		table.orbSlotEffect = slot.AddComponent<aFlashEffect>();
		// The frame, 1.6 wide against the slot's 1.3, sits 0.1 behind the slot.
		table.orbSlotSquare = Inactive(Picture("OrbSlotSquare", hud.transform, 0f, -6.2f, -0.9f, Art("orb slot frame", 1.6f, 1.6f)).gameObject).transform;
		table.boostCounters = new aSpritePack[6];
		for (int i = 0; i < 6; i++) {
			// Three slots on each side: i < 3 gives x -4.6, -3.7 and -2.8, and the rest give 2.8,
			// 3.7 and 4.6, mirroring the left.
			float x = i < 3 ? -4.6f + i * 0.9f : 2.8f + (i - 3) * 0.9f;
			// Boost slot indices run from 10 to 15. Each slot gets a counter as a child, 0.05 in
			// front.
			aButton2 boostSlot = Button("BoostButton" + (i + 1), hud.transform, x, -6.2f, 10 + i, table, "boost slot", 0.8f, 0.8f, -1f);
			table.boostCounters[i] = Pack<aSpritePack>("BoostCounter" + (i + 1), boostSlot.transform, 0f, 0f, -0.05f, Arts("boost", 10, 0.6f, 0.6f));
		}

		// The particles sit at z -2.6.
		table.orbParticles = Obj("OrbParticles", t, 0f, 0f, -2.6f).AddComponent<ParticleSystem>();
		table.yellow_material = Paint("yellow");
		table.purple_material = Paint("purple");
		// A full-screen flash at z -3, made inactive.
		table.rewindFlash = Picture("RewindFlash", t, 0f, 0f, -3f, Art("white flash", 10.7f, 16f));
		Inactive(table.rewindFlash.gameObject);
		// Four looping sources, each an AudioSource with an aSoundController.
		table.orbHoldSound = Loop("OrbHoldSound", t, "orb hold");
		table.powerSquareSound = Loop("PowerSquareSound", t, "power square");
		table.endingSound = Loop("EndingSound", t, "ending");
		table.clockTick = Loop("ClockTick", t, "clock tick");

		table.orbExplodeA = Sound("orb explode");
		table.orbPickA = Sound("orb pick");
		table.orbPutA = Sound("orb put");
		table.orbUseSpecialA = Sound("use special");
		table.orbChangeA = Sound("orb change");
		table.squareRotateA = Sound("square rotate");
		table.squareSlideA = Sound("square slide");
		table.bombExplodeA = Sound("bomb explode");
		table.rewindA = Sound("rewind");
		table.unscrewA = Sound("unscrew");
		table.defuseA = Sound("defuse");
		table.negativeA = Sound("negative");
		table.electricSurgeA = Sound("electric surge");
		table.uberSoundA = Sound("uber");
		table.multiplierUpA = Sound("multiplier up");
		table.multiplierDownA = Sound("multiplier down");
		table.gameOverSound = Sound("game over");
		table.popOrbSound = Sound("pop orb");
		table.popSquareSound = Sound("pop square");

		// app.endScript was filled by EndMenu, which BuildApp calls before BuildTable.
		table.endScript = app.endScript;
		table.backgroundScript = background;
	}

	static Sprite[] Multipliers()
	{
		// Six sprites, "x1" to "x6", 1.2 by 0.8. Each call builds a new array.
		Sprite[] sprites = new Sprite[6];
		for (int i = 0; i < sprites.Length; i++) {
			sprites[i] = Art("x" + (i + 1), 1.2f, 0.8f);
		}
		return sprites;
	}

	/// <summary>A looping sound of the table (aSoundController on its AudioSource).</summary>
	static aSoundController Loop(string name, Transform parent, string clip)
	{
		GameObject go = Obj(name, parent, 0f, 0f);
		// The clip is set on the AudioSource before the aSoundController is added.
		go.AddComponent<AudioSource>().clip = Sound(clip);
		return go.AddComponent<aSoundController>();
	}

	/// <summary>A ball: its sprite (normal, special and bomb of each colour), its glow, the über animation and the
	/// screw or bomb counter on it.</summary>
	static GameObject OrbPrefab()
	{
		GameObject go = Obj("Orb", prefabs, 0f, 0f);
		OrbScript orb = go.AddComponent<OrbScript>();
		// The sprite pack sits on the orb's own object and paints with its renderer.
		orb.orbSprite = go.AddComponent<aSpritePack>();
		orb.orbSprite.painter = Picture(go, null);
		orb.orbSprite.spriteIndex = -1;
		// Eight sprites in the order ball black, white, uber; special black, white; bomb black,
		// white, uber.
		orb.orbSprite.sprites = new Sprite[] {
			Art("black ball"), Art("white ball"), Art("uber ball"),
			Art("black special"), Art("white special"), Art("black bomb"), Art("white bomb"), Art("uber bomb")
		};
		orb.orbGlow = Pack<aSpritePack>("Glow", go.transform, 0f, 0f, 0.05f, new Sprite[] { Art("purple glow"), Art("yellow glow"), Art("grey glow") });
		GameObject uber = Inactive(Obj("UberEffect", go.transform, 0f, 0f, -0.05f));
		Picture(uber, Art("uber effect"));
		orb.uberEffect = uber.AddComponent<Animator>();
		// Index 0 is the screw and indices 1 to 9 are "bomb 1" to "bomb 9", so a bomb's index
		// equals its number: features[3] is "bomb 3".
		Sprite[] features = new Sprite[10];
		features[0] = Art("screw");
		for (int i = 1; i < features.Length; i++) {
			features[i] = Art("bomb " + i, 0.5f, 0.5f);
		}
		orb.extraFeat = Pack<aSpritePack>("Feature", go.transform, 0f, 0f, -0.1f, features);
		orb.scoreBubblePrefab = null;
		orb.screwSound = Sound("screw");
		orb.popOrb = Sound("pop orb");
		orb.uberBeat = Sound("uber beat");
		return go;
	}

	/// <summary>A square of the board: its four balls come from the orb prefab; frame, block and power effect.</summary>
	static GameObject SquarePrefab(GameObject orbPrefab)
	{
		// The square sits at z 0.1. Its art is 2.3 wide, with the frame slightly larger at 2.4.
		GameObject go = Obj("Square", prefabs, 0f, 0f, 0.1f);
		Picture(go, Art("square", 2.3f, 2.3f));
		SquareScript square = go.AddComponent<SquareScript>();
		square.orbPrefab = orbPrefab;
		GameObject power = Obj("PowerEffect", go.transform, 0f, 0f, -0.3f);
		Picture(power, Art("power square", 2.3f, 2.3f));
		square.powerEffect = power.AddComponent<Animator>();
		square.squareFrame = Picture("SquareFrame", go.transform, 0f, 0f, -0.05f, Art("square frame", 2.4f, 2.4f));
		// The block, like the power effect, sits 0.3 in front of the square.
		square.squareBlock = Picture("SquareBlock", go.transform, 0f, 0f, -0.3f, Art("blocked square", 2.3f, 2.3f));
		square.popSquare = Sound("pop square");
		square.blockSound = Sound("blocked");
		return go;
	}

	static GameObject ScoreBubblePrefab()
	{
		GameObject go = Obj("ScoreBubble", prefabs, 0f, 0f);
		TextMesh text = go.AddComponent<TextMesh>();
		// The text is centred on its object, with a character size of 0.1.
		text.anchor = TextAnchor.MiddleCenter;
		text.characterSize = 0.1f;
		go.AddComponent<ScoreBubble>();
		return go;
	}

	/// <summary>An effect (explosion, special used): an animation that destroys itself when played.</summary>
	static GameObject Effect(string name, string art)
	{
		// Built under the prefab holder, with an Animator and a DestroyAnimation.
		GameObject go = Obj(name, prefabs, 0f, 0f);
		Picture(go, Art(art));
		go.AddComponent<Animator>();
		go.AddComponent<DestroyAnimation>();
		return go;
	}

	static GameObject OrbPointer()
	{
		GameObject go = Obj("OrbPointer", prefabs, 0f, 0f);
		OrbPointerScript pointer = go.AddComponent<OrbPointerScript>();
		pointer.ring = Picture("PointerRing", go.transform, 0f, 0f, 0f, Art("pointer ring"));
		// The circle sits 0.05 in front of the ring.
		pointer.circle = Picture("PointerCircle", go.transform, 0f, 0f, -0.05f, Art("pointer circle"));
		return go;
	}

	static GameObject SquarePointer()
	{
		GameObject go = Obj("SquarePointer", prefabs, 0f, 0f);
		Picture(go, Art("pointer hand"));
		go.AddComponent<SquarePointerScript>();
		return go;
	}
}
