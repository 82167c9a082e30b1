// Store (level 1): one test per job, each opening the store from the main menu, tapping its buy
// buttons and reading the screen and the saved keys; then the rules the purchases rest on.
using System;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static void OpenStore(params object[] saved)
	{
		Play.Boot(saved);
		Play.Run("tap Store", "wait 1");
	}

	/// <summary>
	/// Returns "none" for a missing key, so a key that was never saved is told apart from one saved
	/// as 0.
	/// </summary>
	static string Saved(string key) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : "none"; }

	[Fact]
	public void ItemUpgradeChargesSavesShowsAndTheGameUsesIt()
	{
		OpenStore("Currency", 1500);
		Play.Run("tap BuyMagnet", "wait 0.1");
		Assert.True(Play.Shows("text Currency: 1000"));
		Assert.True(Play.Shows("text MagnetPrice: 1000"));
		Assert.True(Play.Shows("text MagnetInfo: - Lasts 15 seconds\n- Upgrade to 20"));
		Assert.Equal("1 1000", Saved("Magnetic") + " " + Saved("Currency"));
		Play.Run("tap Back", "wait 1", "tap Play", "wait 2");
		MagnetEffect magnet = UnityEngine.Object.FindObjectsOfType<MagnetEffect>()[0];
		// The bought level gives the in-game magnet a lifetime of 15.
		Assert.Equal(15, magnet.magneticItem.currentLifeTime);
	}

	[Fact]
	public void MultiplierComboLastChanceSuperButtonAreBoughtAndTheGameUsesThem()
	{
		OpenStore("Currency", 3000);
		Play.Run("tap BuyBaseMultiplier", "tap BuyCombo", "tap BuyLastChance", "tap BuySuperButton", "wait 0.1");
		// Four first purchases take 3000 down to 500, costing 2500 in all.
		Assert.True(Play.Shows("text Currency: 500"));
		Assert.True(Play.Shows("text BaseMultiplierInfo: - Combo starts at 2\n- Upgrade to 4"));
		Assert.True(Play.Shows("text ComboInfo: - Combo every 65 Energy Units\n- Upgrade to 55"));
		Assert.True(Play.Shows("text LastChanceInfo: - 1 last chance\n- Upgrade to 2"));
		Assert.True(Play.Shows("text SuperButtonInfo: ACTIVE\nYou have 1"));
		Assert.Equal("2 65 1 1", Saved("BaseMultiplier") + " " + Saved("ComboFreq") + " " + Saved("LastChance") + " " + Saved("SuperItemButton"));
		// The game prints the bought combo frequency as it starts.
		Assert.Contains("Combo Freq = 65", Play.Printed("tap Back", "wait 1", "tap Play", "wait 2"));
		// The base multiplier of 2 and the single last chance carry over into the game.
		Assert.Equal("2 1", GameStats.itemsMultiplyer + " " + GameStats.LastChance);
		Assert.True(Play.Shows("button SuperButton"));
	}

	[Fact]
	public void ABoughtSuperButtonKeepsItsPriceAndIsBoughtAgain()
	{
		OpenStore("Currency", 1000, "SuperItemButton", 1);
		// An owned super button keeps its price of 1000, and buying it again raises the count to
		// 2.
		Assert.True(Play.Shows("text SuperButtonPrice: 1000"));
		Play.Run("tap BuySuperButton", "wait 0.1");
		Assert.True(Play.Shows("text Currency: 0") && Play.Shows("text SuperButtonInfo: ACTIVE\nYou have 2"));
	}

	[Fact]
	public void RingIsBoughtSelectedAndShownInTheGame()
	{
		OpenStore("Currency", 1000);
		Play.Run("tap Ring1", "wait 0.1");
		Assert.True(Play.Shows("text Currency: 0"));
		// Buying Ring1 costs 1000 and makes it the active ring, so Ring0 is offered for use.
		// Tapping Ring0 and then Ring1 leaves ActiveRing saved as 1.
		Assert.True(Play.Shows("text Ring1Price: Active") && Play.Shows("text Ring0Price: Use"));
		Play.Run("tap Ring0", "tap Ring1");
		Assert.Equal("1 1", Saved("Ring1") + " " + Saved("ActiveRing"));
		Play.Run("tap Back", "wait 1", "tap Play", "wait 2");
		// The game shows only the active ring.
		Assert.True(Play.Shows("sprite Ring1: Ring1"));
		Assert.False(Play.Shows("sprite Ring0: Ring0"));
	}

	[Fact]
	public void TooFewUnitsIsRefusedAndRunsTheAlert()
	{
		OpenStore("Currency", 499);
		Play.Run("tap BuyMagnet", "wait 3");
		// After 3 s, the first MenuSlider's local height is what shows that the alert ran.
		Assert.True(UnityEngine.Object.FindObjectsOfType<MenuSlider>()[0].transform.localPosition.y > 3297);
		Assert.True(Play.Shows("text Currency: 499"));
		Assert.True(Play.Shows("text MagnetPrice: 500"));
		// One unit short of the price, nothing is charged or saved.
		Assert.Equal("none 499", Saved("Magnetic") + " " + Saved("Currency"));
	}

	[Fact]
	public void CoinsOfflineOrUnansweredAlertOnlineUnpaidCreditsNothing()
	{
		OpenStore("Currency", 100);
		try
		{
			Environment.SetEnvironmentVariable("http_proxy", Play.Proxy(false));
			// A closed port and a proxy that never answers both raise the no-internet alert.
			Assert.Contains("alert: Failed | No internet connection | Ok", Play.Printed("tap BuyCoins1000", "wait 1"));
			Environment.SetEnvironmentVariable("http_proxy", Play.Proxy(true, silent: true));
			Assert.Contains("alert: Failed | No internet connection | Ok", Play.Printed("tap BuyCoins1000", "wait 1"));
			Environment.SetEnvironmentVariable("http_proxy", Play.Proxy(true));
			string printed = Play.Printed("tap BuyCoins1000", "wait 1");
			// A proxy that answers gets past the check, and billing left unpaid refuses the
			// purchase without an alert.
			Assert.Contains("billing: purchase of 1000 refused", printed);
			Assert.DoesNotContain("alert:", printed);
		}
		finally { Environment.SetEnvironmentVariable("http_proxy", null); }
		// None of the three attempts changes the balance.
		Assert.True(Play.Shows("text Currency: 100"));
		Assert.Equal("100", Saved("Currency"));
	}

	[Fact]
	public void PaidBillingCreditsTheUnits()
	{
		OpenStore("Currency", 100);
		try
		{
			Environment.SetEnvironmentVariable("http_proxy", Play.Proxy(true));
			// With billingPaid set, 5000 units are added to the 100, giving 5100. The finally
			// block clears the flag for the other tests.
			SocialMedia.billingPaid = true;
			Play.Run("tap BuyCoins5000", "wait 1");
		}
		finally { SocialMedia.billingPaid = false; Environment.SetEnvironmentVariable("http_proxy", null); }
		Assert.True(Play.Shows("text Currency: 5100"));
		Assert.Equal("5100", Saved("Currency"));
	}

	[Fact]
	public void PurchaseAtTheBalanceLeavesZeroAboveItIsRefused()
	{
		Play.Boot();
		StoreManager.CurrencyVal = 500;
		// Paying exactly the balance succeeds and saves 0. Any further cost, even 1, is refused
		// and leaves the balance at 0.
		Assert.True(StoreManager.PurchaseOperaton(500));
		Assert.Equal("0 0", StoreManager.CurrencyVal + " " + Saved("Currency"));
		Assert.False(StoreManager.PurchaseOperaton(1));
		Assert.Equal("0 0", StoreManager.CurrencyVal + " " + Saved("Currency"));
	}

	[Fact]
	public void TilesReachingTheirLastLevelShowFullAndChargeNoMore()
	{
		// Each upgrade starts one level below its last.
		OpenStore("Currency", 20000, "Sheild", 2, "BaseMultiplier", 8, "ComboFreq", 45, "LastChance", 2);
		Play.Run("tap BuyShield", "tap BuyBaseMultiplier", "tap BuyCombo", "tap BuyLastChance", "wait 0.1");
		// These purchases cost 2000, 8000, 4000 and 2000, leaving 20000 - 16000 = 4000.
		Assert.True(Play.Shows("text Currency: " + (20000 - 2000 - 8000 - 4000 - 2000)));
		Assert.True(Play.Shows("text ShieldInfo: - FULLY UPGRADED\n- Lasts 25 seconds"));
		Assert.True(Play.Shows("text BaseMultiplierInfo: - FULLY UPGRADED\n- Combo starts at 10"));
		Assert.True(Play.Shows("text LastChanceInfo: - FULLY UPGRADED\n- 3 last chances"));
		foreach (string tile in new[] { "Shield", "BaseMultiplier", "Combo", "LastChance" }) Assert.True(Play.Shows("text " + tile + "Price: --"), tile);
		Assert.Equal("3 10 35 3", Saved("Sheild") + " " + Saved("BaseMultiplier") + " " + Saved("ComboFreq") + " " + Saved("LastChance"));
		Assert.Equal("3", Saved("ItemsUpgraded"));
		Play.Run("tap BuyShield", "tap BuyBaseMultiplier", "tap BuyCombo", "tap BuyLastChance", "wait 0.1");
		// Tapping the full tiles again charges nothing, so the balance stays at 4000.
		Assert.True(Play.Shows("text Currency: 4000"));
	}

	[Fact]
	public void RingsSelectionRestoresTheSavedRing()
	{
		OpenStore("Ring2", 1, "ActiveRing", 2);
		// A saved ActiveRing restores Ring2's Active label and tick. Ring0 is offered for use, and
		// the unbought Ring1 shows its price.
		Assert.True(Play.Shows("text Ring2Price: Active") && Play.Shows("sprite Ring2Tick: Tick"));
		Assert.True(Play.Shows("text Ring0Price: Use") && Play.Shows("text Ring1Price: 1000"));
		Assert.False(Play.Shows("sprite Ring0Tick: Tick"));
	}
}
