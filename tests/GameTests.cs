// Level 2, the game: one test per job, each from the start through `tap Play`, then
// the rules those jobs rest on.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Play.Boot wipes the saved keys and seeds the random generator with 1 before every test, so each
/// run starts from the same data and makes the same random choices. Tests that want to skip the
/// opening hint pass "ShowHint", 0.
/// </summary>
public class GameTests
{
	// Boots to the main menu with the saved keys and taps Play.
	static void StartGame(params object[] saved)
	{
		// The saved keys are written before the boot, so the game reads them as it starts.
		// Play.Boot already leaves the main menu running for 0.5 s.
		Play.Boot(saved);
		// The 0.1 s wait gives the game its first frames before the caller inspects it.
		Play.Run("tap Play", "wait 0.1");
	}

	// Every screen line seen while waiting, 0.1 s at a time, for that long or until done.
	static HashSet<string> Watch(float seconds, Func<bool> done = null)
	{
		// Seeding the set with the current screen means a line shown before the first wait still
		// counts as seen.
		HashSet<string> seen = new HashSet<string>(Play.Screen);
		// done is checked before each wait, so a condition that is already true returns at once
		// without advancing time. Otherwise the loop runs about seconds / 0.1 waits; for example,
		// Watch(5, ...) runs at most about 50 waits.
		for (float t = 0; t < seconds && (done == null || !done()); t += 0.1f)
		{
			Play.Run("wait 0.1");
			seen.UnionWith(Play.Screen);
		}
		return seen;
	}

	// Dives into the floor until the energy runs out.
	static void Crash() { Play.Run("tilt 1", "wait 8", "tilt 0"); }

	/// <summary>
	/// The ring is looked up on every use, so after a boot or replay it refers to the ring in the
	/// current scene.
	/// </summary>
	static RingMovement Ring { get { return GameObject.Find("Ring").GetComponent<RingMovement>(); } }
	/// <summary>
	/// Returns the first instance found; with none, indexing the empty array throws.
	/// </summary>
	static T Get<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>()[0]; }

	[Fact]
	public void PlayFliesScoresNoticesEvery250AndHardensThePath()
	{
		StartGame();
		// With no ShowHint key the run opens on the hint, and the game stays paused until X is
		// tapped.
		Assert.True(Play.Shows("button X") && GameMind.PauseGame);
		// NeverShow saves ShowHint as 0, which is the key the other tests pass up front to start
		// unpaused.
		Play.Run("tap X", "tap NeverShow");
		Assert.True(!GameMind.PauseGame && PlayerPrefs.GetInt("ShowHint") == 0);
		// A held touch at x 700 is the side that raises speed (the next test checks this), so
		// distance builds faster.
		Play.Run("touch 700 240");
		bool harder = false;
		// The flag latches: once an Obstacle has appeared, later frames without one cannot reset
		// it, and Watch stops.
		HashSet<string> seen = Watch(120, () => harder = harder || GameObject.FindGameObjectWithTag("Obstacle") != null);
		Assert.True(harder);
		// A distance past 250 matches the "250 Units Traveled" notice checked next.
		Assert.True(GameStats.TotalLevelDistanceTravled > 250 && GameStats.Score > 0);
		Assert.Contains("text AchText: 250 Units\nTraveled", seen);
		// Some cloned sprite shown must carry the name of one of the PathGenerator's pick-up items
		// followed by "(Clone)", meaning a pick-up was spawned on the path.
		Assert.Contains(seen, l => l.StartsWith("sprite ") && l.Contains("(Clone)") && Array.Exists(Get<PathGenerator>().items, i => l.StartsWith("sprite " + i.name + "(Clone)")));
	}

	[Fact]
	public void TiltPitchesFingerSpeedsOrSlowsAndAWallCosts30()
	{
		StartGame("ShowHint", 0);
		Play.Run("touch 700 240", "wait 1");
		// After holding at x 700 for 1 s the speed must be above 3. After holding at x 100 for 2 s
		// it must be below 1.5.
		Assert.True(Ring.speed > 3);
		Play.Run("release", "touch 100 240", "wait 2");
		Assert.True(Ring.speed < 1.5f);
		Play.Run("release", "tilt -1", "wait 0.3");
		// Tilt -1 pitches the ring's nose up (forward.y > 0) and tilt 1 pitches it down. Holding
		// tilt 1 then drives it into the wall.
		Assert.True(Ring.transform.forward.y > 0);
		Play.Run("tilt 1", "wait 0.6");
		Assert.True(Ring.transform.forward.y < 0);
		Assert.Equal(1f, GameStats.Energy);
		Watch(5, () => GameStats.Energy < 1);
		// A wall hit costs 0.3 of full energy, so 1 becomes 0.7. This is the same figure
		// RingHitVars("path") gives in the last test.
		Assert.Equal(0.7f, GameStats.Energy, 4);
	}

	[Fact]
	public void EnergyUnitsScoreWithCombosAtFullRefillBelowAndBecomeCurrency()
	{
		// A very low ComboFreq, compared with the store's 65 and below, makes the combo text
		// appear early in the run.
		StartGame("ShowHint", 0, "ComboFreq", 2);
		int score = GameStats.Score, units = GameStats.LevelCurrency;
		Watch(30, () => Play.Shows("text Combo: 2"));
		// When "Combo: 2" shows, exactly three units are expected to have been collected, and the
		// score must be up by at least 300.
		Assert.Equal(units + 3, GameStats.LevelCurrency);
		Assert.True(GameStats.Score >= score + 300);
		// Diving into the wall drops energy below full, so the units collected after this refill
		// energy instead of scoring.
		Play.Run("tilt 1");
		Watch(5, () => GameStats.Energy < 1);
		// Up to the steepest climb (60 degrees), climb, then level off: 30 steps of 2 degrees.
		Play.Run("tilt -1", "wait 0.8", "tilt 0", "wait 0.9", "tilt 1", "wait 0.6", "tilt 0");
		// The tilt timings above bring the ring back to roughly height 0, within ±1.
		Assert.InRange(Ring.transform.position.y, -1f, 1f);
		float energy = GameStats.Energy;
		Watch(10, () => GameStats.Energy > energy);
		// Below full, one unit refills 0.01 energy. Watch stops at the first rise, so the new
		// value is energy + 0.01.
		Assert.Equal(energy + 0.01f, GameStats.Energy, 4);
		Crash();
		// Ending the run saves the units collected in it as Currency.
		Assert.Equal(GameStats.LevelCurrency, PlayerPrefs.GetInt("Currency"));
	}

	[Fact]
	public void AnObstacleSpendsALastChanceThenEndsTheRun()
	{
		// With one saved last chance, its icon LastChance1 shows from the start.
		StartGame("ShowHint", 0, "LastChance", 1);
		Assert.True(Play.Shows("sprite LastChance1: LastChance"));
		Play.Run("touch 700 240");
		// Holding speed until the saved LastChance reaches 0 means an obstacle hit has spent it.
		// The extra second catches the LastChanceText clone that follows.
		HashSet<string> seen = Watch(300, () => PlayerPrefs.GetInt("LastChance") == 0);
		seen.UnionWith(Watch(1));
		Assert.Contains("sprite LastChanceText(Clone): LastChanceText", seen);
		// Spending the last chance refills energy to 1, shows the shield, keeps the level going
		// and removes the icon.
		Assert.Equal(1f, GameStats.Energy);
		Assert.True(Play.Shows("sprite Shield: Shield") && !GameMind.LevelEnded);
		Assert.False(Play.Shows("sprite LastChance1: LastChance"));
		// With no last chance left, the next obstacle ends the level, and PlayAgain shows a second
		// later.
		Watch(300, () => GameMind.LevelEnded);
		Assert.True(GameMind.LevelEnded);
		Play.Run("wait 1");
		Assert.True(Play.Shows("button PlayAgain"));
	}

	// The level's moving ring block placed ahead of the ring: on the centre line both bars pass
	// clear at 45 degrees; at a bar's height the pass costs one last chance.
	[Fact]
	public void APassThroughTheMovingRingCostsOneLastChanceAtMost()
	{
		// Three last chances, so a costly pass cannot end the run.
		StartGame("ShowHint", 0, "LastChance", 3);
		GameObject prefab = Get<PathGenerator>().hardBlocks[0];
		foreach (float[] heightAngle in new[] { new[] { 0f, 0f }, new[] { 1.5f, -30f } })
		{
			Vector3 at = new Vector3(0, 0, Ring.transform.position.z - 8);
			// The ring keeps its z and takes the case's height; the block is placed 8 units from
			// it along z.
			Ring.transform.position = new Vector3(0, heightAngle[0], at.z + 8);
			GameObject block = (GameObject)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
			// Only the first MovingRing in the block is turned, by the case's angle about z.
			block.GetComponentsInChildren<MovingRing>()[0].transform.Rotate(0, 0, heightAngle[1]);
			int before = GameStats.LastChance;
			Play.Run("wait 2");
			// Height 0 is expected to cost nothing; height 1.5 with a -30 degree turn is expected
			// to cost exactly one last chance.
			Assert.Equal(before - (heightAngle[0] == 0 ? 0 : 1), GameStats.LastChance);
		}
	}

	[Fact]
	public void EachPickUpRunsItsEffect()
	{
		// A saved Sheild level of 1 is what makes the shield's duration 15 below.
		StartGame("ShowHint", 0, "Sheild", 1);
		foreach (Item pickUp in Get<PathGenerator>().items)
		{
			float energy = GameStats.Energy;
			int units = GameStats.LevelCurrency;
			// Each item prefab is cloned at the ring's position, so the ring meets it within the
			// 0.1 s wait. Effects the switch does not list are spawned but not checked.
			UnityEngine.Object.Instantiate(pickUp, Ring.transform.position, Quaternion.identity);
			Play.Run("wait 0.1");
			switch (pickUp.internalTag)
			{
				case EffectsManager.Effects.Magnetic: Assert.True(MagnetEffect.isMagneticActive && Play.Shows("sprite MagneticField: MagneticField")); break;
				case EffectsManager.Effects.Repulsive: Assert.True(RepulsiveEffect.isRepulsiveActive && Play.Shows("sprite RepulsionField: RepulsionField")); break;
				// Shrinking is checked only after 2 more seconds have passed.
				case EffectsManager.Effects.ScaleDown: Play.Run("wait 2"); Assert.True(Ring.transform.localScale.x < 1); break;
				case EffectsManager.Effects.Sheild: Assert.Equal(15, Ring.GetComponent<SheildEffect>().duration); Assert.True(Play.Shows("sprite Shield: Shield")); break;
				case EffectsManager.Effects.Speed: Assert.True(Ring.speed > 8); break;
				case EffectsManager.Effects.SuperRing: Assert.True(SuperEffect.isActive && Ring.autoMove && Play.Shows("sprite MotionBlur: MotionBlur")); break;
				case EffectsManager.Effects.Charger: Assert.Equal(units + 25, GameStats.LevelCurrency); break;
				// An EnergySucker halves energy; for example, 1 becomes 0.5.
				case EffectsManager.Effects.EnergySucker: Assert.Equal(energy / 2, GameStats.Energy, 4); break;
			}
		}
	}

	[Fact]
	public void SuperButtonSpendsOneForSuperRingAndMagnetThenHides()
	{
		StartGame("ShowHint", 0, "SuperItemButton", 1);
		Play.Run("tap SuperButton");
		// One tap turns on both the super ring and the magnet.
		Assert.True(SuperEffect.isActive && MagnetEffect.isMagneticActive);
		float z = Ring.transform.position.z;
		Play.Run("wait 5");
		// Over 5 s the ring must travel more than 30 units in z, which is over 6 per second, while
		// its speed is above 7.5.
		Assert.True(Ring.speed > 7.5f && Ring.transform.position.z - z > 30, "super speed");
		// Using the only saved button deletes its key, which hides the button. It stays hidden
		// after a replay.
		Assert.False(PlayerPrefs.HasKey("SuperItemButton"));
		Assert.False(Play.Shows("button SuperButton"));
		Play.Run("tap Pause", "tap Replay", "wait 0.1");
		Assert.True(Play.Shows("button Pause") && !Play.Shows("button SuperButton"));
	}

	[Fact]
	public void AchievementEarnedWhilePlayingIsNotifiedPaidAndSaved()
	{
		StartGame("ShowHint", 0);
		Play.Run("touch 700 240");
		// Holding speed for 30 s earns the achievement. Watch stops when its 100 bonus is paid,
		// then 5 more seconds gather the notice text.
		HashSet<string> seen = Watch(40, () => GameStats.BonusCurrency > 0);
		seen.UnionWith(Watch(5));
		Assert.Contains("text AchText: Continuous\nspeed for 30 seconds", seen);
		Assert.Equal(100, GameStats.BonusCurrency);
		// A saved value of 2 means earned and not yet seen (MenuTests shows 2 becoming 1).
		Assert.Equal(2, PlayerPrefs.GetInt("Speed King"));
		Play.Run("release");
		Crash();
		// The level-cleared screen reports the bonus and counts one achievement.
		Assert.True(Play.Shows("text Bonus: 100") && Play.Shows("text AchNum: 1"));
	}

	[Fact]
	public void PauseResumeOptionsReplayAndMenus()
	{
		StartGame("ShowHint", 0);
		Play.Run("wait 1", "tap Pause", "wait 1");
		float z = Ring.transform.position.z;
		// While paused, the Pause button shows the Play sprite.
		Assert.True(Play.Shows("sprite Pause: Play") && GameMind.PauseGame);
		Play.Run("tap Resume", "wait 0.5");
		// Resume starts a countdown during which the game stays paused; it shows 3 half a second
		// in, and the game is moving again after 3 more seconds.
		Assert.True(Play.Shows("text UnPauseText(Clone): 3") && GameMind.PauseGame);
		Play.Run("wait 3");
		Assert.True(!GameMind.PauseGame && Ring.transform.position.z > z);
		Play.Run("key Escape", "wait 0.1");
		Assert.True(GameMind.PauseGame);
		// After resuming, the app is sent to the background; 4 s later the game is expected to be
		// paused again.
		Play.Run("tap Resume", "wait 3.5", "background", "wait 4");
		Assert.True(GameMind.PauseGame);
		Play.Run("tap InGameOptions", "wait 1");
		Assert.True(Play.Shows("button Sound"));
		Play.Run("tap Back", "wait 1");
		Assert.False(Play.Shows("button Sound"));
		// Escape leaves the in-game options just as Back does, returning to the pause menu.
		Play.Run("tap InGameOptions", "wait 1", "key Escape", "wait 1");
		Assert.True(!Play.Shows("button Sound") && Play.Shows("sprite Pause: Play"));
		Play.Run("tap Replay", "wait 0.1");
		// Replay restarts the distance from 0, with the totals already saved.
		Assert.True(!GameMind.PauseGame && GameStats.TotalLevelDistanceTravled < 1 && PlayerPrefs.HasKey("TotalDistance"));
		float time = PlayerPrefs.GetFloat("TotalTime");
		Play.Run("wait 1", "tap Pause", "tap Menus", "wait 1");
		// Leaving for the menus adds the run's play time to the saved TotalTime.
		Assert.True(Play.Shows("button Play") && PlayerPrefs.GetFloat("TotalTime") > time);
	}

	[Fact]
	public void LevelClearedShowsAndSavesTheRunAndItsButtonsGoOn()
	{
		// HighScore 5 means any real score beats it. Currency 10 lets the checks below see the
		// run's units added to the existing balance.
		StartGame("ShowHint", 0, "Currency", 10, "HighScore", 5);
		Play.Run("wait 3");
		Crash();
		// The figures are read after the crash, before the level-cleared screen shows them.
		int score = GameStats.Score, units = GameStats.LevelCurrency;
		float distance = GameStats.TotalLevelDistanceTravled;
		Play.Run("wait 2");
		foreach (string line in new[] { "text LevelScore: " + score, "text Collected: " + units, "text Bonus: 0", "text TotalUnits: " + units, "text NewHighScore: New High Score" })
			Assert.True(Play.Shows(line), line);
		Assert.Equal(10 + units, PlayerPrefs.GetInt("Currency"));
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(distance, PlayerPrefs.GetFloat("TotalDistance"));
		Assert.True(PlayerPrefs.GetFloat("TotalTime") > 3);
		// A quit after the level has been saved must not add the run's units a second time.
		Application.Broadcast("OnApplicationQuit", null);
		Assert.Equal(10 + units, PlayerPrefs.GetInt("Currency"));
		Play.Run("tap ToMenus", "wait 1", "tap Stats", "wait 1");
		Assert.True(Play.Shows("text HighScore: " + score) && Play.Shows("text EnergyUnits: " + (10 + units)) && Play.Shows("text TotalDistance: " + distance));
		// Each pair is a button tapped on the level-cleared screen and a button expected on the
		// screen it opens. Each turn first goes Back to the main menu and plays a new run.
		foreach (string[] go in new[] { new[] { "ToAchievements", "button Back" }, new[] { "ToStore", "button BuyMagnet" }, new[] { "PlayAgain", "button Pause" } })
		{
			Play.Run("tap Back", "wait 1", "tap Play", "wait 0.1");
			Crash();
			Play.Run("tap " + go[0], "wait 1");
			Assert.True(Play.Shows(go[1]), go[0]);
		}
		Play.Run("tap Pause", "tap Menus", "wait 1");
		Assert.True(Play.Shows("button Play"));
	}

	[Fact]
	public void ShareChecksTheInternetThenAsksToSignIn()
	{
		StartGame("ShowHint", 0);
		Crash();
		try
		{
			// The offline proxy is a closed port, so both share buttons are expected to raise the
			// no-internet alert.
			Environment.SetEnvironmentVariable("http_proxy", Play.Proxy(false));
			Assert.Contains("alert: Failed | No internet connection | Ok", Play.Printed("tap Facebook", "wait 8"));
			Assert.Contains("alert: Failed | No internet connection | Ok", Play.Printed("tap Twitter", "wait 8"));
			// A proxy that answers 200 passes the connection check, and each network then reports
			// that sign-in is not available, without an alert.
			Environment.SetEnvironmentVariable("http_proxy", Play.Proxy(true));
			string printed = Play.Printed("tap Facebook", "wait 2", "tap Twitter", "wait 2");
			Assert.Contains("facebook: sign-in is not available", printed);
			Assert.Contains("twitter: sign-in is not available", printed);
			Assert.DoesNotContain("alert:", printed);
		}
		finally { Environment.SetEnvironmentVariable("http_proxy", null); }
	}

	[Fact]
	public void MusicPlaysTheThreeTracksInTurnOnlyWhenOn()
	{
		StartGame("ShowHint", 0);
		AudioSource music = GameObject.Find("Music").audio;
		List<string> tracks = new List<string>();
		// Each turn waits the current clip's length plus 0.1 s, so the fourth turn shows the cycle
		// returning to Track1.
		for (int i = 0; i < 4; i++)
		{
			Assert.True(music.isPlaying);
			tracks.Add(music.clip.name);
			Play.Run("wait " + (music.clip.length + 0.1f));
		}
		Assert.Equal(new[] { "Track1", "Track2", "Track3", "Track1" }, tracks);
		// A fresh boot with Music saved as 0 must leave the music silent.
		StartGame("ShowHint", 0, "Music", 0);
		Play.Run("wait 1");
		Assert.False(GameObject.Find("Music").audio.isPlaying);
	}

	// The rules the jobs rest on.

	[Fact]
	public void DifficultyFollowsTheDistanceBandAndLevelUpShortensThePath()
	{
		StartGame("ShowHint", 0);
		GameMind mind = Get<GameMind>();
		// The level is drawn at random, so 100 draws are collected. Distance is reset before each
		// draw so that every draw sees the same band.
		HashSet<GameMind.DifficultyLevel> Levels(float distance)
		{
			HashSet<GameMind.DifficultyLevel> levels = new HashSet<GameMind.DifficultyLevel>();
			for (int i = 0; i < 100; i++)
			{
				GameStats.TotalLevelDistanceTravled = distance;
				mind.SetDifficultyLevel();
				levels.Add(GameMind.difficultyLevel);
			}
			return levels;
		}
		// At 100 only Easy may come, at 400 only Easy or Medium, and at 900 Hard must appear at
		// least once.
		Assert.Equal(new[] { GameMind.DifficultyLevel.Easy }, Levels(100));
		Assert.Equal(new[] { GameMind.DifficultyLevel.Easy, GameMind.DifficultyLevel.Medium }, Levels(400));
		Assert.Contains(GameMind.DifficultyLevel.Hard, Levels(900));
		int blocks = Get<PathGenerator>().blockPerPath;
		GameMind.difficultyLevel = GameMind.DifficultyLevel.LevelUp;
		Levels(1200);
		// Running from LevelUp removes one block from each path.
		Assert.Equal(blocks - 1, Get<PathGenerator>().blockPerPath);
	}

	[Fact]
	public void AnEnergyUnitRefillsBelowFullScoresAtFullAndTheComboStepRaisesTheMultiplier()
	{
		StartGame("ShowHint", 0, "ComboFreq", 3);
		int units = GameStats.LevelCurrency;
		GameStats.Energy = 0.5f;
		GameStats.collectedEnergyUnit(10);
		// Below full, each unit adds 0.01: 0.5 + 10 × 0.01 = 0.6, and all 10 units still count as
		// currency.
		Assert.Equal(0.6f, GameStats.Energy, 4);
		Assert.Equal(units + 10, GameStats.LevelCurrency);
		GameStats.Energy = 1;
		int score = GameStats.Score;
		GameStats.collectedEnergyUnit(3);
		// At full energy with ComboFreq 3, three units leave the multiplier at 1, and the fourth
		// raises it to 2.
		Assert.Equal(1, GameStats.itemsMultiplyer);
		GameStats.collectedEnergyUnit(1);
		Assert.Equal(2, GameStats.itemsMultiplyer);
		Play.Run("wait 0.02");
		// One 0.02 s frame later, the score gain is expected to be 400 or 401.
		Assert.InRange(GameStats.Score - score, 400, 401);
	}

	[Fact]
	public void AnAchievementPaysItsBonusOnceEver()
	{
		StartGame("ShowHint", 0);
		// Ten avoided obstacles earn Thumps Up, which pays 100, counts once and is saved as 2.
		GameStats.AvidedObstacles = 10;
		Play.Run("wait 1");
		Assert.Equal(100, GameStats.BonusCurrency);
		Assert.Equal(1, AchievmentsManager.levelNumberOfAchs);
		Assert.Equal(2, PlayerPrefs.GetInt("Thumps Up"));
		Play.Run("tap Pause", "tap Replay", "wait 0.1");
		GameStats.AvidedObstacles = 10;
		Play.Run("wait 1");
		// After a replay, the same figure pays nothing, because the achievement is already saved.
		Assert.Equal(0, GameStats.BonusCurrency);
	}

	[Fact]
	public void TheLastEnergyAndDistanceAchievementsComeAtTheFiguresTheyName()
	{
		StartGame("ShowHint", 0);
		GameStats.LevelCurrency = 6000;
		GameStats.TotalLevelDistanceTravled = 1501;
		Play.Run("wait 0.1");
		// 6000 units and a distance of 1501 are each enough to earn these two achievements within
		// one frame.
		Assert.Equal(2, PlayerPrefs.GetInt("Energyholic"));
		Assert.Equal(2, PlayerPrefs.GetInt("Athlete"));
	}

	[Fact]
	public void PassedBlocksCountTheirObstaclesAsAvoided()
	{
		Play.Boot("ShowHint", 0);
		// Without StartGame's wait, easyBlocks is swapped for hardBlocks[1] before any game time
		// passes, so the path is built from that block.
		Play.Run("tap Play");
		PathGenerator path = Get<PathGenerator>();
		path.easyBlocks = new[] { path.hardBlocks[1] };
		Play.Run("wait 30");
		int passed = 0;
		// Counts blocks every 20 units from z = -10 that lie more than 40 behind the ring. For
		// example, with the ring at z 100, the values -10, 10, 30 and 50 are counted, giving 4.
		for (float z = -10; z < Ring.transform.position.z - 40; z += 20) passed++;
		Assert.True(passed >= 2);
		// Each block passed adds two avoided obstacles, so 4 blocks give 8.
		Assert.Equal(2 * passed, GameStats.AvidedObstacles);
	}

	[Fact]
	public void AShieldStopsAWallsDamage()
	{
		StartGame("ShowHint", 0);
		// Setting the effect directly gives the ring a shield without a pick-up.
		EffectsManager.effectToActivate = EffectsManager.Effects.Sheild;
		Play.Run("wait 0.1", "tilt 1", "wait 4");
		Assert.InRange(Ring.transform.position.y, -3.5f, -2.9f);
		Assert.Equal(1f, GameStats.Energy);
		// Under the shield, the dive into the wall costs no energy and counts no hit.
		Assert.Equal(0, GameStats.numberOfhits);
	}

	[Fact]
	public void AWallCosts30AndAnObstacleEndsTheRunUnlessALastChanceRefills()
	{
		StartGame("ShowHint", 0, "LastChance", 1);
		GameStats.RingHitVars("path");
		// A "path" hit costs 0.3 of energy.
		Assert.Equal(0.7f, GameStats.Energy, 4);
		GameStats.RingHitVars("Obstacle");
		// An "Obstacle" hit with a last chance spends it, refills energy to 1 and saves LastChance
		// as 0. A second hit with none left ends the level.
		Assert.True(GameStats.Energy == 1 && GameStats.LastChance == 0 && !GameMind.LevelEnded);
		Assert.Equal(0, PlayerPrefs.GetInt("LastChance"));
		GameStats.RingHitVars("Obstacle");
		Assert.True(GameMind.LevelEnded);
	}
}
