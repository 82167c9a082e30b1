// The host's part: builds, in code, the objects that each level's scripts need, with the
// inspector fields they read set (the engine would load them from scene and prefab files). Art is
// blank: empty sprites, clips with a length and no sound. Objects are found and tapped by name.
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Application.RegisterLevel(0, Boot);
		Application.RegisterLevel(1, Menus);
		Application.RegisterLevel(2, Game);
	}

	static void Boot()
	{
		Make("Boot").AddComponent<LoadGame>();
	}

	// Level 1: the menus. CameraMovement instantiates one menu prefab at a time; the options menu
	// instantiates its own sub-menus. Every menu prefab carries the tk2dCameraAnchor its script slides.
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

		movement.Loading = LoadingPrefab();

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

	// A menu or screen prefab with the camera anchor its script slides.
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

	// Level 1's store screen. Its tiles sit down a MenuSlider, one row apart; the alert for too few
	// energy units slides it up to the energy unit tiles at the bottom (y = 3300).
	static GameObject StoreMenu()
	{
		GameObject menu = MenuPrefab("StoreMenu");
		menu.AddComponent<AudioSource>();
		StoreManager store = menu.AddComponent<StoreManager>();
		store.Currency = Text(menu, "Currency", "0");
		store.Currencybar = Sprite(menu, "Currencybar", "Currencybar");
		store.btn_back = Button(menu, "Back");
		store.bought = Clip("Bought");
		store.poor = Clip("Poor");
		store.slider = Make("Slider", menu).AddComponent<MenuSlider>();
		store.slider.maximumUp = 3300;
		store.slider.store = true;
		GameObject slider = store.slider.gameObject;

		StoreItemTile(slider, 0, "Magnet", EffectsManager.Effects.Magnetic, "- Lasts {0} seconds");
		StoreItemTile(slider, -300, "Shield", EffectsManager.Effects.Sheild, "- Lasts {0} seconds");
		StoreItemTile(slider, -600, "Super", EffectsManager.Effects.SuperRing, "- Lasts {0} seconds");
		StoreItemTile(slider, -900, "Charger", EffectsManager.Effects.Charger, "- Gives {0} energy units");

		// The base multiplier steps by 2 and indexes its arrays with that value: 0, 2, 4, 6, 8.
		GameObject tile = StoreTile(slider, -1200, "BaseMultiplier");
		BaseItemStore multiplier = tile.AddComponent<BaseItemStore>();
		multiplier.Icons = Anim(tile, "BaseMultiplierIcons", 1);
		multiplier.Price = Text(tile, "BaseMultiplierPrice", "");
		multiplier.DiscribtionText = Text(tile, "BaseMultiplierInfo", "");
		multiplier.Prices = new int[] { 500, 0, 1000, 0, 2000, 0, 4000, 0, 8000 };
		multiplier.Discribtions = new string[] { "Combo starts at 1", "", "Combo starts at 2", "", "Combo starts at 4", "", "Combo starts at 6", "", "Combo starts at 8" };

		tile = StoreTile(slider, -1500, "Combo");
		ComboItemStore combo = tile.AddComponent<ComboItemStore>();
		combo.Icons = Anim(tile, "ComboIcons", 1);
		combo.Price = Text(tile, "ComboPrice", "");
		combo.DiscribtionText = Text(tile, "ComboInfo", "");
		combo.Prices = new int[] { 500, 1000, 2000, 4000 };
		combo.Discribtions = new string[] { "Combo every 75 Energy Units", "Combo every 65 Energy Units", "Combo every 55 Energy Units", "Combo every 45 Energy Units" };

		tile = StoreTile(slider, -1800, "LastChance");
		LastChanceStore lastChance = tile.AddComponent<LastChanceStore>();
		lastChance.Icon = Anim(tile, "LastChanceIcons", 1);
		lastChance.Price = Text(tile, "LastChancePrice", "");
		lastChance.DiscribtionText = Text(tile, "LastChanceInfo", "");
		lastChance.Prices = new int[] { 500, 1000, 2000, 4000 };
		lastChance.Discribtions = new string[] { "- No last chance", "- 1 last chance", "- 2 last chances", "- 3 last chances" };

		tile = StoreTile(slider, -2100, "SuperButton");
		SuperItemButtonStore superButton = tile.AddComponent<SuperItemButtonStore>();
		superButton.img_active = Sprite(tile, "SuperButtonActive", "Active");
		superButton.PriceText = Text(tile, "SuperButtonPrice", "1000");
		superButton.DiscribtionText = Text(tile, "SuperButtonInfo", "- Super ring and magnet\n  at one tap");
		superButton.Price = 1000;

		GameObject rings = Make("RingsSelection", slider, 0, -2400);
		RingsSelection selection = rings.AddComponent<RingsSelection>();
		selection.rings = new RingitemInStore[3];
		for (int i = 0; i < 3; i++)
		{
			tk2dButton button = Button(rings, "Ring" + i, null, "Purchase");
			button.targetObject = button.gameObject;
			RingitemInStore ring = button.gameObject.AddComponent<RingitemInStore>();
			ring.ID = i;
			ring.Price = 1000 * i;
			ring.priceText = Text(button.gameObject, "Ring" + i + "Price", "");
			ring.tick = Sprite(button.gameObject, "Ring" + i + "Tick", "Tick").transform;
			selection.rings[i] = ring;
		}

		StoreCoinsTile(slider, -200, 1000, 1);
		StoreCoinsTile(slider, 200, 5000, 4);
		return menu;
	}

	// A tile under the slider at row y, with its buy button sending Purchase to it.
	static GameObject StoreTile(GameObject slider, float y, string name, float x = 0)
	{
		GameObject tile = Make(name, slider, x, y);
		Button(tile, "Buy" + name, tile, "Purchase");
		return tile;
	}

	// An upgradable item's tile: its Target is the item the game uses too; the descriptions tell
	// each level's lifetime.
	static void StoreItemTile(GameObject slider, float y, string name, EffectsManager.Effects tag, string lifetime)
	{
		GameObject tile = StoreTile(slider, y, name);
		StoreItem storeItem = tile.AddComponent<StoreItem>();
		storeItem.Target = MakeItem(tile, tag);
		storeItem.Clock = Anim(tile, name + "Clock", 1);
		storeItem.IconText = Text(tile, name + "Lifetime", "");
		storeItem.PriceText = Text(tile, name + "Price", "");
		storeItem.DiscribtionText = Text(tile, name + "Info", "");
		storeItem.Discribtions = new string[storeItem.Target.LifeTimes.Length];
		for (int i = 0; i < storeItem.Discribtions.Length; i++)
			storeItem.Discribtions[i] = string.Format(lifetime, storeItem.Target.LifeTimes[i]);
	}

	// A tile selling energy units for money (price in dollars).
	static void StoreCoinsTile(GameObject slider, float x, int units, float price)
	{
		GameObject tile = StoreTile(slider, -3300, "Coins" + units, x);
		CoinsPurchase coins = tile.AddComponent<CoinsPurchase>();
		coins.value = units;
		coins.price = price;
		coins.priceText = Text(tile, "Coins" + units + "Price", "");
		coins.discribtionText = Text(tile, "Coins" + units + "Info", "");
	}

	// Level 2: the game. The ring flies along +z through 20-unit blocks that PathGenerator lays ahead
	// (walls at y = -4 and 4, a row of energy units, obstacles in the harder blocks); the HUD hangs
	// under the GUI camera; whatever a script instantiates is a prefab here.
	static void Game()
	{
		GameObject gui = GuiCam();
		GameObject mainCamera = Make("Main Camera", null, 0, 1, -5);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		GameObject music = Make("Music");
		music.tag = "MusicSound";
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicinGame>().music = new AudioClip[] { Clip("Track1", 30), Clip("Track2", 30), Clip("Track3", 30) };

		// The live items the effects read, as the store upgrades them; the combo frequency's
		// default, 75 energy units, is the lifetime of an item nothing upgrades.
		GameObject itemsObject = Make("Items");
		ItemsRef itemsRef = itemsObject.AddComponent<ItemsRef>();
		Item magnetic = MakeItem(itemsObject, EffectsManager.Effects.Magnetic);
		Item shield = MakeItem(itemsObject, EffectsManager.Effects.Sheild);
		Item super = MakeItem(itemsObject, EffectsManager.Effects.SuperRing);
		itemsRef.ChargerItem = MakeItem(itemsObject, EffectsManager.Effects.Charger);
		Item combo = Make("ComboFreq", itemsObject).AddComponent<Item>();
		combo.LifeTimes = new int[] { 75 };

		// The HUD.
		GameObject upBar = Anchored(gui, "UpBar");
		upBar.AddComponent<HideUpBar>();
		Hud_Score score = Text(upBar, "Score", "0").gameObject.AddComponent<Hud_Score>();
		score.EnergyUnitsText = Text(upBar, "EnergyUnits", "0");
		score.UnitsChargeEffect = Effect("PowerEffect", 0.5f).gameObject.AddComponent<PowerEffect>().gameObject;
		Anim(upBar, "EnergyBar", 0.5f).gameObject.AddComponent<HUd_EnergyBar>();
		HUD_Multiplier multiplier = Make("Multiplier", upBar).AddComponent<HUD_Multiplier>();
		multiplier.comboNum = Text(multiplier.gameObject, "Combo", "1");
		multiplier.Ani = Effect("PowerUpCollectEffect", 0.5f).gameObject.AddComponent<PowerUpCollectEfffect>().gameObject;
		multiplier.gameObject.AddComponent<AudioSource>().clip = Clip("Combo");
		HUd_LastChance lastChances = Make("LastChances", upBar).AddComponent<HUd_LastChance>();
		lastChances.Images = new tk2dBaseSprite[3];
		for (int i = 0; i < 3; i++)
		{
			lastChances.Images[i] = Sprite(lastChances.gameObject, "LastChance" + (i + 1), "LastChance");
			lastChances.Images[i].gameObject.active = false;
		}
		GameObject achObject = Sprite(gui, "AchDisplay", "AchDisplay").gameObject;
		achObject.AddComponent<AudioSource>().clip = Clip("Notification");
		HUD_achDisplay achDisplay = achObject.AddComponent<HUD_achDisplay>();
		achDisplay.line = Sprite(achObject, "AchLine", "AchLine");
		achDisplay.text = Text(achObject, "AchText", "");
		achDisplay.badge = Sprite(achObject, "AchBadge", "AchBadge").gameObject;
		tk2dSprite motionBlur = Sprite(gui, "MotionBlur", "MotionBlur");
		motionBlur.gameObject.active = false;
		tk2dAnimatedSprite chargingBar = Anim(gui, "ChargingBar", 1);
		chargingBar.playAutomatically = true;
		chargingBar.gameObject.AddComponent<HUD_ChargingBar>();
		chargingBar.gameObject.active = false;
		Sprite(gui, "OptionsBG", "OptionsBG").gameObject.AddComponent<GUI_ingameoPtionsBG>();
		ScreenDistortionEffect distortion = Sprite(gui, "ScreenDistortion", "ScreenDistortion").gameObject.AddComponent<ScreenDistortionEffect>();

		// The pause menu: Pause under its hiding anchor, the panel below the screen until shown.
		PauseMenu pause = Make("PauseMenu", gui).AddComponent<PauseMenu>();
		GameObject p = pause.gameObject;
		GameObject pauseAnchor = Anchored(gui, "PauseButton");
		pauseAnchor.AddComponent<Hide_PauseButton>();
		pause.PauseButton = Button(pauseAnchor, "Pause", p, "PausePressed").GetComponent<tk2dSprite>();
		pause.PauseButton.spriteName = "Pausebtn";
		pause.pauseButton = pause.PauseButton.transform;
		pause.pauseMenu = Anim(p, "PausePanel", 0.2f, "1", "2");
		pause.pauseMenu.transform.localPosition = new Vector3(0, -100, 0);
		Button(pause.pauseMenu.gameObject, "Resume", p, "PausePressed");
		Button(pause.pauseMenu.gameObject, "Replay", p, "Replay");
		Button(pause.pauseMenu.gameObject, "InGameOptions", p, "ShowOptions");
		Button(pause.pauseMenu.gameObject, "Menus", p, "GoToLevelsMenu");
		pause.loading = LoadingPrefab();
		pause.optionsMenu = OptionsMenu();

		// The ring, its models and fields; every effect stays disabled until EffectsManager enables it.
		GameObject ring = Make("Ring");
		ring.AddComponent<Rigidbody>();
		Box(ring, 0.8f, 0.8f, 0.8f);
		ring.AddComponent<AudioSource>().clip = Clip("Hit");
		RingMovement movement = ring.AddComponent<RingMovement>();
		movement.rings = new GameObject[3];
		for (int i = 0; i < 3; i++) movement.rings[i] = Sprite(ring, "Ring" + i, "Ring" + i).gameObject;
		ring.AddComponent<FixRingPosition>();
		RingLight ringLight = Make("RingLight", ring).AddComponent<RingLight>();
		ringLight.gameObject.AddComponent<Light>();
		GameObject cameraTarget = Make("CameraTarget", ring, 0, 1, -5);
		cameraTarget.AddComponent<CameraTargetOnRing>();
		GameObject magneticField = Field(ring, "MagneticField");
		magneticField.AddComponent<AudioSource>().clip = Clip("Magnet");
		GameObject shieldObject = Field(ring, "Shield");
		shieldObject.AddComponent<Renderer>();
		shieldObject.AddComponent<SheildTexture>();

		EffectsManager effects = ring.AddComponent<EffectsManager>();
		effects.itemsRef = itemsRef;
		effects.loseEnergy = Make("LoseEnergy", ring).AddComponent<ParticleSystem>();
		effects.barCharge = chargingBar.gameObject;
		effects.ringLight = ringLight;
		effects.unPauseText = Text(null, "UnPauseText", "3").gameObject;
		effects.unPauseText.prefab = true;
		effects.unPauseText.AddComponent<tk2dCameraAnchor>();
		effects.unPauseText.AddComponent<HUD_UnPauseText>();
		effects.lastChanceText = Effect("LastChanceText", 1).gameObject;
		effects.lastChanceText.AddComponent<tk2dCameraAnchor>();
		effects.lastChanceText.AddComponent<HUD_LastChanceText>();
		ScaleDownEffect scaleDown = ring.AddComponent<ScaleDownEffect>();
		scaleDown.ringLight = ringLight;
		scaleDown.targetScale = new Vector3(0.5f, 0.5f, 0.5f);
		scaleDown.duration = 10;
		SpeedEffect speed = ring.AddComponent<SpeedEffect>();
		MagnetEffect magnet = ring.AddComponent<MagnetEffect>();
		magnet.magneticItem = magnetic;
		magnet.magneticField = magneticField;
		RepulsiveEffect repulsive = ring.AddComponent<RepulsiveEffect>();
		repulsive.repulsionField = Field(ring, "RepulsionField");
		repulsive.duration = 10;
		SheildEffect sheild = ring.AddComponent<SheildEffect>();
		sheild.shieldItem = shield;
		sheild.shieldObject = shieldObject;
		SuperEffect superEffect = ring.AddComponent<SuperEffect>();
		superEffect.superItem = super;
		superEffect.shieldEffect = sheild;
		superEffect.motionBlur = motionBlur;
		superEffect.ring = movement;
		superEffect.targetSpeed = 8;
		scaleDown.enabled = speed.enabled = magnet.enabled = repulsive.enabled = sheild.enabled = superEffect.enabled = false;

		CameraFollow follow = mainCamera.AddComponent<CameraFollow>();
		follow.Player = ring.transform;
		follow.target = cameraTarget.transform;
		follow.SmoothTime = 0.3f;
		follow.BoltTarget = Make("BoltTarget", mainCamera, -3, 2, 5).transform;
		follow.ScoreTarget = Make("ScoreTarget", mainCamera, 3, 2, 5).transform;

		tk2dButton superTap = Button(gui, "SuperButton", null, "Activate");
		superTap.targetObject = superTap.gameObject;
		Hud_SuperButtonActive superButton = superTap.gameObject.AddComponent<Hud_SuperButtonActive>();
		superButton.magneticEffect = magnet;
		superButton.superEffect = superEffect;
		superButton.shieldEffect = sheild;

		GameObject sounds = Make("Sounds");
		sounds.AddComponent<AudioSource>();
		AudioManager audio = sounds.AddComponent<AudioManager>();
		audio.energyUnit = Clip("EnergyUnit");
		audio.badItemCollect = Clip("BadItem");
		audio.goodItemCollect = Clip("GoodItem");
		audio.Charger = Clip("Charger");
		audio.EnergySucker = Clip("EnergySucker");
		audio.PathHit = Clip("PathHit");
		audio.levelEnd = Clip("LevelEnd");

		GameObject world = Make("World");
		World w = world.AddComponent<World>();
		w.ring = ring.transform;
		w.mat = world.AddComponent<Renderer>();
		WorldLights lights = world.AddComponent<WorldLights>();
		world.AddComponent<Light>();
		lights.Colors = new Color[] { Color.white, Color.blue };
		lights.changeRate = 10;
		distortion.worldLight = lights.light;

		// The path: easy blocks, medium ones with electricity, hard ones with a moving ring or a
		// tunnel; and the eight pick-ups.
		GameObject mind = Make("GameMind");
		GameMind gameMind = mind.AddComponent<GameMind>();
		gameMind.ring = movement;
		gameMind.LevelCleared = LevelCleared();
		gameMind.Hints = HelpMenu();
		PathGenerator path = mind.AddComponent<PathGenerator>();
		path.easyBlocks = new GameObject[] { Block("EasyBlock") };
		GameObject electricRing = Block("ElectricRingBlock"), onAir = Block("OnAirElectricityBlock");
		GameObject movingRing = Block("MovingRingBlock"), tunnel = Block("TunnelBlock");
		path.mediumBlocks = new GameObject[] { electricRing, onAir };
		path.hardBlocks = new GameObject[] { movingRing, tunnel };
		GameObject obstacle = Obstacle(Make("ElectricRing", electricRing, 0, 0, 10), 8, 2);
		obstacle.AddComponent<AudioSource>().clip = Clip("Electricity");
		GameObject frame = Make("Frame", obstacle);
		ElectricRing electric = obstacle.AddComponent<ElectricRing>();
		electric.one = Bolt(frame, -1);
		electric.two = Bolt(frame, 0);
		electric.three = Bolt(frame, 1);
		obstacle = Obstacle(Bolt(onAir, 0).gameObject, 8, 1);
		obstacle.transform.localPosition = new Vector3(0, 0, 10);
		obstacle.name = "OnAirElectricity";
		obstacle.AddComponent<AudioSource>().clip = Clip("Electricity");
		obstacle.AddComponent<OnAirElectricity>();
		MovingRing moving = Make("MovingRing", movingRing, 0, 0, 10).AddComponent<MovingRing>();
		moving.axis = Vector3.forward;
		moving.col1 = Obstacle(Make("Bar1", moving.gameObject, 0, 2, 0), 1, 1).collider;
		moving.col2 = Obstacle(Make("Bar2", moving.gameObject, 0, -2, 0), 1, 1).collider;
		Tunnel tunnelScript = Make("Tunnel", tunnel, 0, 0, 10).AddComponent<Tunnel>();
		tunnelScript.one = Obstacle(Make("TunnelTop", tunnelScript.gameObject, 0, 2.5f, 0), 6, 2, 10).collider;
		tunnelScript.two = Obstacle(Make("TunnelBottom", tunnelScript.gameObject, 0, -2.5f, 0), 6, 2, 10).collider;
		EffectsManager.Effects[] pickUps = { EffectsManager.Effects.Magnetic, EffectsManager.Effects.Repulsive, EffectsManager.Effects.ScaleDown, EffectsManager.Effects.Sheild, EffectsManager.Effects.Speed, EffectsManager.Effects.SuperRing, EffectsManager.Effects.Charger, EffectsManager.Effects.EnergySucker };
		path.items = new Item[pickUps.Length];
		for (int i = 0; i < pickUps.Length; i++)
		{
			GameObject pickUp = Sprite(null, pickUps[i].ToString(), pickUps[i].ToString()).gameObject;
			pickUp.prefab = true;
			Box(pickUp, 1, 1, 1);
			path.items[i] = pickUp.AddComponent<Item>();
			path.items[i].internalTag = pickUps[i];
		}
		mind.AddComponent<GameStats>().comboFreqItem = combo;
		mind.AddComponent<AchievmentsManager>().achDisplay = achDisplay;
	}

	// The level-cleared screen: score, collected, bonus and total units, the new high score, the
	// achievements of this run, and its buttons.
	static GameObject LevelCleared()
	{
		GameObject screen = MenuPrefab("LevelCleared");
		screen.AddComponent<AudioSource>().clip = Clip("LevelEnd");
		HUD_levelCleared cleared = screen.AddComponent<HUD_levelCleared>();
		cleared.Score = Text(screen, "LevelScore", "0");
		cleared.Collected = Text(screen, "Collected", "0");
		cleared.Bonus = Text(screen, "Bonus", "0");
		cleared.Currency = Text(screen, "TotalUnits", "0");
		cleared.highScoreText = Text(screen, "NewHighScore", "");
		cleared.highScoreText.maxChars = 0;
		cleared.highScoreAnimation = Anim(screen, "HighScoreAnimation", 1);
		cleared.loading = LoadingPrefab();
		tk2dTextMesh achNum = Text(screen, "AchNum", "0");
		achNum.gameObject.AddComponent<Renderer>();
		achNum.gameObject.AddComponent<HUD_LC_AchNum>();
		Button(screen, "ToMenus", screen, "GoToMenus");
		Button(screen, "ToAchievements", screen, "GoToAch");
		Button(screen, "ToStore", screen, "GoToStore");
		Button(screen, "PlayAgain", screen, "Reset");
		Button(screen, "Facebook", screen, "FacebookButton");
		Button(screen, "Twitter", screen, "TwitterButton");
		return screen;
	}

	// The loading screen that levels 1 and 2 show before loading the other.
	static GameObject LoadingPrefab()
	{
		GameObject loading = MenuPrefab("Loading");
		loading.AddComponent<LoadingScreen>();
		loading.AddComponent<LoadingTIme>().text = Text(loading, "LoadingTime", "");
		return loading;
	}

	// A block of tunnel, 20 units along +z from its origin: floor and ceiling walls and a row of
	// five energy units under parents named 0 to 4.
	static GameObject Block(string name)
	{
		GameObject block = Prefab(name);
		for (int y = -4; y <= 4; y += 8)
		{
			GameObject wall = Make(y < 0 ? "Floor" : "Ceiling", block, 0, y, 0);
			wall.tag = "path";
			Box(wall, 10, 1, 20).center = new Vector3(0, 0, 10);
		}
		for (int i = 0; i < 5; i++)
		{
			EnergyUnit unit = Make("EnergyUnit", Make(i.ToString(), block, 0, 0, 2 + 4 * i)).AddComponent<EnergyUnit>();
			unit.Bolt = Make("Bolt", unit.gameObject).transform;
			unit.Circle = Make("Circle", unit.gameObject).transform;
		}
		return block;
	}

	// An obstacle's collider, tagged Obstacle: across the tunnel (x), its height and depth (z).
	static GameObject Obstacle(GameObject obstacle, float width, float height, float depth = 0.5f)
	{
		obstacle.tag = "Obstacle";
		Box(obstacle, width, height, depth);
		return obstacle;
	}

	// A lightning bolt across the tunnel at height y.
	static LightningBolt Bolt(GameObject parent, float y)
	{
		GameObject bolt = Make("LightningBolt", parent, -4, y, 0);
		bolt.AddComponent<ParticleRenderer>();
		bolt.AddComponent<ParticleEmitter>();
		LightningBolt lightning = bolt.AddComponent<LightningBolt>();
		lightning.target = Make("BoltEnd", bolt, 8, 0, 0).transform;
		lightning.zigs = 10;
		return lightning;
	}

	static Collider Box(GameObject go, float x, float y, float z)
	{
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = true;
		return box;
	}

	static GameObject Anchored(GameObject parent, string name)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<tk2dCameraAnchor>();
		return go;
	}

	// An animated sprite with clips of that length, one clip named as the sprite when none is named.
	static tk2dAnimatedSprite Anim(GameObject parent, string name, float length, params string[] clips)
	{
		tk2dAnimatedSprite sprite = Make(name, parent).AddComponent<tk2dAnimatedSprite>();
		sprite.spriteName = name;
		sprite.clips = System.Array.ConvertAll(clips.Length > 0 ? clips : new[] { name }, clip => new tk2dAnimatedSprite.Clip(clip, length));
		return sprite;
	}

	// A prefab animation that plays once when instantiated.
	static tk2dAnimatedSprite Effect(string name, float length)
	{
		tk2dAnimatedSprite effect = Anim(null, name, length);
		effect.gameObject.prefab = true;
		effect.playAutomatically = true;
		return effect;
	}

	// A field around the ring, shown while its effect runs.
	static GameObject Field(GameObject ring, string name)
	{
		GameObject field = Sprite(ring, name, name).gameObject;
		field.active = false;
		return field;
	}
	

	// An object under parent (at the root when null), at a local position.
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A prefab: never part of the scene, only instantiated.
	static GameObject Prefab(string name)
	{
		GameObject go = Make(name);
		go.prefab = true;
		return go;
	}

	static tk2dTextMesh Text(GameObject parent, string name, string text)
	{
		tk2dTextMesh mesh = Make(name, parent).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	static tk2dSprite Sprite(GameObject parent, string name, string spriteName)
	{
		tk2dSprite sprite = Make(name, parent).AddComponent<tk2dSprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A button with its blank sprite; its target and message are set here or by its menu's script.
	static tk2dButton Button(GameObject parent, string name, GameObject target = null, string message = "")
	{
		tk2dButton button = Sprite(parent, name, name).gameObject.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return button;
	}

	static AudioClip Clip(string name, float length = 1)
	{
		return new AudioClip(name, length);
	}

	// The GUI camera of levels 1 and 2, tagged GUICam.
	static GameObject GuiCam()
	{
		GameObject cam = Make("GUICam");
		cam.tag = "GUICam";
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		return cam;
	}

	// The store's upgradable items, one helper for the store and the game: the price of each
	// upgrade level (the last one is full) and its lifetime, in seconds, or in energy units for
	// the charger.
	static Item MakeItem(GameObject parent, EffectsManager.Effects tag)
	{
		Item item = Make(tag.ToString(), parent).AddComponent<Item>();
		item.internalTag = tag;
		item.Prices = new int[] { 500, 1000, 2000, 4000 };
		item.LifeTimes = tag == EffectsManager.Effects.Charger ? new int[] { 25, 50, 75, 100 } : new int[] { 10, 15, 20, 25 };
		return item;
	}
}
