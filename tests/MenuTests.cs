// Menus (level 1): one test per job, each booting to the main menu, tapping through a screen and
// reading the screen and the saved keys; then the rules the menus rest on.
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Boots to the main menu; the statics a game may leave behind start as a fresh program has them.
	static void Boot(params object[] saved)
	{
		// These statics can outlive a game, so they are reset to match a freshly started program.
		CameraMovement.MenuToLoad = CameraMovement.Menu.nullMenu;
		PauseMenu.InGameOptions = false;
		Play.Boot(saved);
	}

	/// <summary>
	/// A screen counts as open while a clone of its prefab is in the scene.
	/// </summary>
	static bool Open(string prefab) { return GameObject.Find(prefab + "(Clone)") != null; }

	static AudioSource Music { get { return GameObject.FindGameObjectWithTag("MusicSound").audio; } }

	[Fact]
	public void BootLoadsAchievementsThenShowsTheMainMenu()
	{
		Boot("Hero", 2);
		Assert.True(AchievmentsManager.Hero.IsObtained());
		Assert.Equal(1, Application.loadedLevel);
		foreach (string button in new[] { "Play", "Store", "Options", "Achievements", "Stats", "Exit" })
			Assert.True(Play.Shows("button " + button), button);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void MainMenuOpensEachScreenAsksBeforeQuittingAndPlays()
	{
		Boot();
		// Each pair is a main-menu button and the prefab it opens. Back must close that prefab and
		// restore the main menu.
		foreach (string[] screen in new[] { new[] { "Store", "StoreMenu" }, new[] { "Options", "OpitionsMenu" },
			new[] { "Achievements", "AchievementsMenu" }, new[] { "Stats", "StatisticsMenu" } })
		{
			Play.Run("tap " + screen[0], "wait 1");
			Assert.True(Open(screen[1]) && !Open("MainMenu"), screen[1]);
			Play.Run("tap Back", "wait 1");
			Assert.True(Play.Shows("button Play") && !Open(screen[1]), screen[1]);
		}
		Play.Run("tap Exit", "wait 1");
		Assert.True(Play.Shows("text Question: Are you sure?"));
		Play.Run("tap No", "wait 1");
		// No closes the question without asking to quit. Escape on the main menu opens the same
		// question, and Yes there requests the quit.
		Assert.False(Application.quitRequested || Open("SureMessage"));
		Play.Run("key Escape", "wait 1", "tap Yes");
		Assert.True(Application.quitRequested);

		Boot();
		Play.Run("tap Play", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void OptionsOpenTheirScreensAndResetDeletesSavedData()
	{
		Boot("HighScore", 500);
		Play.Run("tap Options", "wait 1");
		foreach (string[] screen in new[] { new[] { "Sound", "SoundMenu" }, new[] { "Controls", "ControlsMenu" },
			new[] { "About", "AboutMenu" }, new[] { "Help", "HelpMenu" } })
		{
			Play.Run("tap " + screen[0], "wait 1");
			Assert.True(Open(screen[1]), screen[1]);
			Play.Run("tap Back", "wait 1");
			Assert.True(Open("OpitionsMenu") && !Open(screen[1]), screen[1]);
		}
		Play.Run("tap ResetStats", "wait 1", "tap No", "wait 1");
		Assert.True(PlayerPrefs.HasKey("HighScore"));
		// No keeps the saved data; Yes deletes it, so HighScore disappears.
		Play.Run("tap ResetStats", "wait 1", "tap Yes", "wait 1");
		Assert.False(PlayerPrefs.HasKey("HighScore"));
		Play.Run("tap Back", "wait 1");
		Assert.True(Play.Shows("button Play") && !Open("OpitionsMenu"));
	}

	[Fact]
	public void SoundAndMusicToggleSaveAndStopTheMusic()
	{
		Boot();
		Play.Run("tap Options", "wait 1", "tap Sound", "wait 1");
		Assert.True(Play.Shows("sprite SoundCheck: Check") && Play.Shows("sprite MusicCheck: Check"));
		Play.Run("tap SoundToggle", "tap MusicToggle");
		// The -1 default tells a key saved as 0 apart from a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("Music", -1));
		Assert.False(Play.Shows("sprite SoundCheck: Check") || Play.Shows("sprite MusicCheck: Check"));
		Assert.False(Music.isPlaying);
		Play.Run("tap MusicToggle");
		Assert.Equal(1, PlayerPrefs.GetInt("Music", -1));
		Assert.True(Music.isPlaying && Play.Shows("sprite MusicCheck: Check"));
	}

	[Fact]
	public void AFingerOnTheBarSetsTheSensitivitySavedOnLeaving()
	{
		Boot();
		// A touch at x 351 on the bar sets sensitivity to 3. It is not saved until Back is tapped.
		Play.Run("tap Options", "wait 1", "tap Controls", "wait 1", "touch 351 240", "wait 0.1", "release");
		Assert.Equal(3f, Options.Sensitivity);
		Assert.False(PlayerPrefs.HasKey("Sensitivity"));
		Transform ring = GameObject.Find("DemoRing").transform;
		float before = ring.eulerAngles.z;
		Play.Run("tilt 1", "wait 0.2", "tilt 0");
		// The demo ring responds to tilt at once, turning more than 10 degrees about z in 0.2 s.
		Assert.True(ring.eulerAngles.z > before + 10);
		Play.Run("tap Back", "wait 1");
		Assert.Equal(3f, PlayerPrefs.GetFloat("Sensitivity"));
	}

	[Fact]
	public void AboutOpensAndBackOrEscapeReturns()
	{
		Boot();
		Play.Run("tap Options", "wait 1");
		// Both Back and Escape must return from About to the options screen.
		foreach (string back in new[] { "tap Back", "key Escape" })
		{
			Play.Run("tap About", "wait 1");
			Assert.True(Play.Shows("text AboutText: A ring flies through a tunnel. Version 1.0"));
			Play.Run(back, "wait 1");
			Assert.True(Open("OpitionsMenu") && !Open("AboutMenu"), back);
		}
	}

	[Fact]
	public void HelpStepsThroughPagesAndInTheGameCanBeClosedForGood()
	{
		Boot();
		Play.Run("tap Options", "wait 1", "tap Help", "wait 1");
		Assert.True(Play.Shows("text Rotate: Tilt the device to steer the ring") && !Play.Shows("button X"));
		Play.Run("tap Next", "wait 1");
		// Next moves from the steering page to the slowing page.
		Assert.True(Play.Shows("text Slow: Touch the left side to slow down") && !Play.Shows("text Rotate: Tilt the device to steer the ring"));

		Boot();
		Play.Run("tap Play", "wait 1");
		// At game start the hint pauses play and shows only X. Tapping X offers CloseHelp and
		// NeverShow.
		Assert.True(GameMind.PauseGame && Play.Shows("button X") && !Play.Shows("button NeverShow"));
		Play.Run("tap X", "wait 0.1", "tap CloseHelp", "wait 0.5");
		// CloseHelp closes the hint without saving ShowHint, so it returns on replay. NeverShow
		// saves 0, and the following replay starts unpaused without it.
		Assert.False(GameMind.PauseGame || Open("HelpMenu") || PlayerPrefs.HasKey("ShowHint"));
		Play.Run("tap Pause", "tap Replay", "wait 1", "tap X", "wait 0.1", "tap NeverShow", "wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("ShowHint", -1));
		Play.Run("tap Pause", "tap Replay", "wait 1");
		Assert.False(GameMind.PauseGame || Open("HelpMenu"));
	}

	[Fact]
	public void TilesShowGoldLockedAndNew()
	{
		Boot("Hero", 2, "FreeWay", 1);
		Play.Run("tap Achievements", "wait 1");
		// Achievement tiles are found by their GetAchData components.
		Assert.Equal(27, Object.FindObjectsOfType<GetAchData>().Length);
		Assert.True(Play.Shows("sprite Hero: AchGold") && Play.Shows("sprite FreeWay: AchGold") && Play.Shows("sprite ThumpsUp: AchLocked"));
		// Only the achievement saved as 2 (Hero) carries the NEW tag, not the one saved as 1.
		tk2dTextMesh[] tags = System.Array.FindAll(Object.FindObjectsOfType<tk2dTextMesh>(), t => t.shownText == "NEW");
		Assert.Single(tags);
		Assert.Equal("Hero", tags[0].transform.parent.name);
	}

	[Fact]
	public void StatisticsShowTheSavedFigures()
	{
		Boot("HighScore", 1200, "Currency", 350, "TotalTime", 125f, "TotalDistance", 812.5f, "Hero", 1, "FreeWay", 2);
		Play.Run("tap Stats", "wait 1");
		Assert.True(Play.Shows("text HighScore: 1200"));
		Assert.True(Play.Shows("text TotalDistance: 812.5"));
		Assert.True(Play.Shows("text EnergyUnits: 350"));
		// Saved values 1 and 2 both count as obtained, which gives 2 of 27.
		Assert.True(Play.Shows("text Achievements: 2/27"));
		// 125 saved seconds are expected to be shown as "2.0 Minutes".
		Assert.True(Play.Shows("text TotalTime: 2.0 Minutes"));
	}

	[Fact]
	public void StatisticsWithoutSavedDataShowZero()
	{
		Boot();
		Play.Run("tap Stats", "wait 1");
		// With nothing saved, every figure reads 0, except the energy units, which read "Zero".
		foreach (string line in new[] { "HighScore: 0", "TotalDistance: 0", "EnergyUnits: Zero", "Achievements: 0/27", "TotalTime: 0 Minutes" })
			Assert.True(Play.Shows("text " + line), line);
	}

	[Fact]
	public void OptionsDefaultWhenUnsavedAndReadBackWhatWasWritten()
	{
		Boot();
		// Unsaved options default to sensitivity 2, with sound, music and invert all on.
		Assert.True(Options.Sensitivity == 2 && Options.Sound && Options.Music && Options.invert);
		Options.Sensitivity = 0.5f;
		Options.Sound = Options.Music = Options.invert = false;
		Options.WriteOptions();
		// Writing Music off stops the playing music right away.
		Assert.False(Music.isPlaying);
		Options.Sensitivity = 4;
		Options.Sound = Options.Music = Options.invert = true;
		Options.ReadOptions();
		// ReadOptions overwrites the changed values with the ones written before.
		Assert.True(Options.Sensitivity == 0.5f && !Options.Sound && !Options.Music && !Options.invert);
	}

	[Fact]
	public void HelpWrapsAroundBothWays()
	{
		Boot();
		// Previous on the first page wraps to the last page, Tip3, and Next from there wraps back
		// to the first.
		Play.Run("tap Options", "wait 1", "tap Help", "wait 1", "tap Previous", "wait 1");
		Assert.True(Play.Shows("text Tip3: Spend energy units in the store") && !Play.Shows("sprite ControlsAnimation: ControlsAnimation"));
		Play.Run("tap Next", "wait 1");
		Assert.True(Play.Shows("text Rotate: Tilt the device to steer the ring") && !Play.Shows("text Tip3: Spend energy units in the store"));
	}

	[Fact]
	public void AchievementIsNewUntilTheGameLoadsIt()
	{
		Boot("Hero", 2, "FreeWay", 1);
		// An achievement saved as 2 is new and obtained, one saved as 1 is obtained only, and one
		// not saved is neither.
		Achievement earned = new Achievement("Hero", "", 0), seen = new Achievement("FreeWay", "", 0), locked = new Achievement("Rocky", "", 0);
		Assert.True(earned.isNew && earned.IsObtained());
		Assert.True(!seen.isNew && seen.IsObtained());
		Assert.True(!locked.isNew && !locked.IsObtained());
		Play.Run("tap Play", "wait 0.1");
		// Starting a game turns the saved 2 into 1, so Hero is no longer new.
		Assert.False(new Achievement("Hero", "", 0).isNew);
		Assert.Equal(1, PlayerPrefs.GetInt("Hero"));
	}
}
