// Level 1: the menus. CameraMovement instantiates one menu prefab at a time; the options menu
// instantiates its own sub-menus. Every menu prefab carries the tk2dCameraAnchor its script slides.
using UnityEngine;

public static partial class Levels
{
	static void Menus()
	{
		GameObject cam = GuiCam();
		CameraMovement movement = cam.AddComponent<CameraMovement>();
		movement.OverlayBackground = Sprite(cam, "Overlay", "Overlay");

		GameObject music = Make("Music");
		music.tag = "MusicSound";
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = Clip("MenuMusic", 60);
		source.loop = true;

		GameObject main = MenuPrefab("MainMenu");
		NewMainMenu mainMenu = main.AddComponent<NewMainMenu>();
		mainMenu.Play = Button(main, "Play");
		mainMenu.Store = Button(main, "Store");
		mainMenu.Options = Button(main, "Options");
		mainMenu.Achievements = Button(main, "Achievements");
		mainMenu.stats = Button(main, "Stats");
		mainMenu.exit = Button(main, "Exit");
		mainMenu.Message = SureMessage();
		movement.mainMenu = main;

		movement.optionsMenu = OptionsMenu();
		OptionsMenu options = movement.optionsMenu.GetComponent<OptionsMenu>();
		movement.soundMenu = options.soundMenu;
		movement.controlsMenu = options.controlsMenu;
		movement.AboutMenu = options.AboutMenu;
		movement.StoreMenu = StoreMenu();

		// One tile per achievement that AchievmentsManager.SetAch creates (it creates none of these seven).
		GetAchData.Type[] notCreated = { GetAchData.Type.MasterKey, GetAchData.Type.Skiplogist, GetAchData.Type.DodgeMaster,
			GetAchData.Type.Fugitive, GetAchData.Type.BountyHunter, GetAchData.Type.PiggyRing, GetAchData.Type.ItemsLover };
		GameObject achievements = MenuPrefab("AchievementsMenu");
		AchievementMenu achMenu = achievements.AddComponent<AchievementMenu>();
		achMenu.back = Button(achievements, "Back", null, "setBackToMain");
		achMenu.background = Sprite(achievements, "Background", "AchBackground").transform;
		achMenu.FontData = achievements.AddComponent<tk2dFontData>();
		foreach (GetAchData.Type type in System.Enum.GetValues(typeof(GetAchData.Type)))
		{
			if (System.Array.IndexOf(notCreated, type) >= 0) continue;
			tk2dSprite medal = Sprite(achievements, type.ToString(), "AchLocked");
			GetAchData tile = medal.gameObject.AddComponent<GetAchData>();
			tile.type = type;
			tile.medals = medal;
		}
		movement.AchievementsMenu = achievements;

		GameObject statistics = MenuPrefab("StatisticsMenu");
		StatisticsMenu stats = statistics.AddComponent<StatisticsMenu>();
		stats.back = Button(statistics, "Back");
		stats.HighScoreText = Text(statistics, "HighScore", "");
		stats.TotalDistance = Text(statistics, "TotalDistance", "");
		stats.EnergyUnitsText = Text(statistics, "EnergyUnits", "");
		stats.AchievmentsText = Text(statistics, "Achievements", "");
		stats.TotalTimeText = Text(statistics, "TotalTime", "");
		movement.Statistics = statistics;

		GameObject loading = MenuPrefab("Loading");
		loading.AddComponent<LoadingScreen>();
		loading.AddComponent<LoadingTIme>().text = Text(loading, "LoadingTime", "");
		movement.Loading = loading;

		movement.textMesh = Text(Prefab("NEW"), "NEW", "NEW");
	}

	// The options menu prefab, used by level 1 and, in the game, by the pause menu.
	static GameObject OptionsMenu()
	{
		GameObject options = MenuPrefab("OpitionsMenu");
		OptionsMenu menu = options.AddComponent<OptionsMenu>();
		Button(options, "Sound", options, "setSoundMenu");
		Button(options, "Controls", options, "setControlsMenu");
		Button(options, "About", options, "setAboutMenu");
		Button(options, "Help", options, "setHelpMenu");
		Button(options, "ResetStats", options, "Reset");
		menu.back = Button(options, "Back");
		menu.messageSure = SureMessage();

		GameObject sound = MenuPrefab("SoundMenu");
		SoundMenu soundMenu = sound.AddComponent<SoundMenu>();
		Button(sound, "SoundToggle", sound, "CheckSoundButton");
		Button(sound, "MusicToggle", sound, "CheckMusicButton");
		soundMenu.btn_sound = Sprite(sound, "SoundCheck", "Check");
		soundMenu.btn_sound.gameObject.AddComponent<Renderer>();
		soundMenu.btn_music = Sprite(sound, "MusicCheck", "Check");
		soundMenu.btn_music.gameObject.AddComponent<Renderer>();
		soundMenu.btn_back = Button(sound, "Back");
		menu.soundMenu = sound;

		// The bar spans sensitivity 0.5 to 4 (the ball's x is the sensitivity times 117), at screen y 240.
		GameObject controls = MenuPrefab("ControlsMenu");
		ControlsMenu controlsMenu = controls.AddComponent<ControlsMenu>();
		Collider bar = Sprite(controls, "controlesBar", "controlesBar").gameObject.AddComponent<Collider>();
		bar.transform.localPosition = new Vector3(0.5f * 117 + 3.5f * 117 / 2, 240, 0);
		bar.size = new Vector3(3.5f * 117, 40, 1);
		controlsMenu.ball = Sprite(controls, "Ball", "Ball").transform;
		controlsMenu.Ring = Sprite(controls, "DemoRing", "Ring").transform;
		controlsMenu.back = Button(controls, "Back");
		menu.controlsMenu = controls;

		GameObject about = MenuPrefab("AboutMenu");
		AboutMenu aboutMenu = about.AddComponent<AboutMenu>();
		Text(about, "AboutText", "A ring flies through a tunnel. Version 1.0");
		aboutMenu.btn_back = Button(about, "Back");
		menu.AboutMenu = about;

		menu.Help = HelpMenu();
		return options;
	}

	// The help menu prefab: the help screen of the options, and the in-game tutorial of level 2.
	static GameObject HelpMenu()
	{
		GameObject help = MenuPrefab("HelpMenu");
		HelpMenu menu = help.AddComponent<HelpMenu>();
		menu.controlsAnimation = Make("ControlsAnimation", help).AddComponent<tk2dAnimatedSprite>();
		menu.controlsAnimation.spriteName = "ControlsAnimation";
		menu.controlsAnimation.clips = new tk2dAnimatedSprite.Clip[] { new tk2dAnimatedSprite.Clip("Rotate", 1),
			new tk2dAnimatedSprite.Clip("Slow", 1), new tk2dAnimatedSprite.Clip("Speed", 1) };
		GameObject pages = menu.controlsAnimation.gameObject;
		menu.rotate = Text(pages, "Rotate", "Tilt the device to steer the ring");
		menu.slow = Text(pages, "Slow", "Touch the left side to slow down");
		menu.speed = Text(pages, "Speed", "Touch the right side to speed up");
		menu.TipsTexts = new tk2dTextMesh[] { Text(help, "Tip1", "Collect energy units to fill the energy bar"),
			Text(help, "Tip2", "Avoid the obstacles or the run ends"), Text(help, "Tip3", "Spend energy units in the store") };
		Button(help, "Next", help, "Next");
		Button(help, "Previous", help, "Back");
		menu.btn_back = Button(help, "Back");
		menu.btn_X = Button(help, "X", help, "AsktoClose");
		menu.quitDialog = Make("QuitDialog", help);
		Text(menu.quitDialog, "CloseQuestion", "Close the help?");
		Button(menu.quitDialog, "NeverShow", help, "NeverShow");
		Button(menu.quitDialog, "CloseHelp", help, "Close");
		return help;
	}

	// A menu prefab with the camera anchor its script slides.
	static GameObject MenuPrefab(string name)
	{
		GameObject menu = Prefab(name);
		menu.AddComponent<tk2dCameraAnchor>();
		return menu;
	}

	// The question that asks before quitting or resetting: its script sets what Yes and No do.
	static GameObject SureMessage()
	{
		GameObject sure = MenuPrefab("SureMessage");
		MessageSure message = sure.AddComponent<MessageSure>();
		Text(sure, "Question", "Are you sure?");
		message.yes = Button(sure, "Yes");
		message.no = Button(sure, "No");
		return sure;
	}
}
