// Level 2: the game. The ring flies along +z through 20-unit blocks that PathGenerator lays ahead
// (walls at y = -4 and 4, a row of energy units, obstacles in the harder blocks); the HUD hangs
// under the GUI camera; whatever a script instantiates is a prefab here.
using UnityEngine;

public static partial class Levels
{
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
		score.UnitsChargeEffect = Effect("PowerEffect").gameObject.AddComponent<PowerEffect>().gameObject;
		Anim(upBar, "EnergyBar", "EnergyBar", 0.5f).gameObject.AddComponent<HUd_EnergyBar>();
		HUD_Multiplier multiplier = Make("Multiplier", upBar).AddComponent<HUD_Multiplier>();
		multiplier.comboNum = Text(multiplier.gameObject, "Combo", "1");
		multiplier.Ani = Effect("PowerUpCollectEffect").gameObject.AddComponent<PowerUpCollectEfffect>().gameObject;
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
		GameObject chargingBar = Anim(gui, "ChargingBar", "ChargingBar", 1).gameObject;
		chargingBar.AddComponent<HUD_ChargingBar>();
		chargingBar.GetComponent<tk2dAnimatedSprite>().playAutomatically = true;
		chargingBar.active = false;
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
		pause.pauseMenu = Anim(p, "PausePanel", "1", 0.2f);
		pause.pauseMenu.clips = new tk2dAnimatedSprite.Clip[] { new tk2dAnimatedSprite.Clip("1", 0.2f), new tk2dAnimatedSprite.Clip("2", 0.2f) };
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
		effects.barCharge = chargingBar;
		effects.ringLight = ringLight;
		effects.unPauseText = Text(null, "UnPauseText", "3").gameObject;
		effects.unPauseText.prefab = true;
		effects.unPauseText.AddComponent<tk2dCameraAnchor>();
		effects.unPauseText.AddComponent<HUD_UnPauseText>();
		effects.lastChanceText = Anim(null, "LastChanceText", "LastChanceText", 1).gameObject;
		effects.lastChanceText.prefab = true;
		effects.lastChanceText.AddComponent<tk2dCameraAnchor>();
		effects.lastChanceText.AddComponent<HUD_LastChanceText>();
		effects.lastChanceText.GetComponent<tk2dAnimatedSprite>().playAutomatically = true;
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
		scaleDown.enabled = speed.enabled = magnet.enabled = repulsive.enabled = sheild.enabled = superEffect.enabled = false;

		CameraFollow follow = mainCamera.AddComponent<CameraFollow>();
		follow.Player = ring.transform;
		follow.target = cameraTarget.transform;
		follow.SmoothTime = 0.3f;
		follow.BoltTarget = Make("BoltTarget", mainCamera, -3, 2, 5).transform;
		follow.ScoreTarget = Make("ScoreTarget", mainCamera, 3, 2, 5).transform;

		Hud_SuperButtonActive superButton = Button(gui, "SuperButton").gameObject.AddComponent<Hud_SuperButtonActive>();
		superButton.GetComponent<tk2dButton>().targetObject = superButton.gameObject;
		superButton.GetComponent<tk2dButton>().messageName = "Activate";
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
		moving.col1 = Obstacle(Make("Bar1", moving.gameObject, 0, 1.2f, 0), 1, 1).collider;
		moving.col2 = Obstacle(Make("Bar2", moving.gameObject, 0, -1.2f, 0), 1, 1).collider;
		Tunnel tunnelScript = Make("Tunnel", tunnel, 0, 0, 10).AddComponent<Tunnel>();
		tunnelScript.one = Obstacle(Make("TunnelTop", tunnelScript.gameObject, 0, 2.5f, 0), 6, 2).collider;
		tunnelScript.two = Obstacle(Make("TunnelBottom", tunnelScript.gameObject, 0, -2.5f, 0), 6, 2).collider;
		tunnelScript.one.size.z = tunnelScript.two.size.z = 10;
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

		// The level-cleared screen: score, collected, bonus and total units, the new high score, the
		// achievements of this run, and its buttons.
		static GameObject LevelCleared()
		{
			GameObject screen = Prefab("LevelCleared");
			screen.AddComponent<tk2dCameraAnchor>();
			screen.AddComponent<AudioSource>().clip = Clip("LevelEnd");
			HUD_levelCleared cleared = screen.AddComponent<HUD_levelCleared>();
			cleared.Score = Text(screen, "LevelScore", "0");
			cleared.Collected = Text(screen, "Collected", "0");
			cleared.Bonus = Text(screen, "Bonus", "0");
			cleared.Currency = Text(screen, "TotalUnits", "0");
			cleared.highScoreText = Text(screen, "NewHighScore", "");
			cleared.highScoreText.maxChars = 0;
			cleared.highScoreAnimation = Anim(screen, "HighScoreAnimation", "HighScore", 1);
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

		static GameObject LoadingPrefab()
		{
			GameObject loading = Prefab("Loading");
			loading.AddComponent<tk2dCameraAnchor>();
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

		// An obstacle's collider, tagged Obstacle: across the tunnel (x) and of that height.
		static GameObject Obstacle(GameObject obstacle, float width, float height)
		{
			obstacle.tag = "Obstacle";
			Box(obstacle, width, height, 0.5f);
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

		// An animated sprite with one clip (prefab roots pass a null parent).
		static tk2dAnimatedSprite Anim(GameObject parent, string name, string clip, float length)
		{
			tk2dAnimatedSprite sprite = Make(name, parent).AddComponent<tk2dAnimatedSprite>();
			sprite.spriteName = name;
			sprite.clips = new tk2dAnimatedSprite.Clip[] { new tk2dAnimatedSprite.Clip(clip, length) };
			return sprite;
		}

		// A one-shot animation prefab that the HUD instantiates.
		static tk2dAnimatedSprite Effect(string name)
		{
			tk2dAnimatedSprite effect = Anim(null, name, name, 0.5f);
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
	}
}
