// Level 1: the store screen. Its tiles sit down a MenuSlider, one row apart; the alert for too few
// energy units slides it up to the energy unit tiles at the bottom (y = 3300).
using UnityEngine;

public static partial class Levels
{
	static GameObject StoreMenu()
	{
		GameObject menu = Prefab("StoreMenu");
		menu.AddComponent<tk2dCameraAnchor>();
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
		multiplier.Icons = StoreIcons(tile, "BaseMultiplierIcons");
		multiplier.Price = Text(tile, "BaseMultiplierPrice", "");
		multiplier.DiscribtionText = Text(tile, "BaseMultiplierInfo", "");
		multiplier.Prices = new int[] { 500, 0, 1000, 0, 2000, 0, 4000, 0, 8000 };
		multiplier.Discribtions = new string[] { "Combo starts at 1", "", "Combo starts at 2", "", "Combo starts at 4", "", "Combo starts at 6", "", "Combo starts at 8" };

		tile = StoreTile(slider, -1500, "Combo");
		ComboItemStore combo = tile.AddComponent<ComboItemStore>();
		combo.Icons = StoreIcons(tile, "ComboIcons");
		combo.Price = Text(tile, "ComboPrice", "");
		combo.DiscribtionText = Text(tile, "ComboInfo", "");
		combo.Prices = new int[] { 500, 1000, 2000, 4000 };
		combo.Discribtions = new string[] { "Combo every 75 Energy Units", "Combo every 65 Energy Units", "Combo every 55 Energy Units", "Combo every 45 Energy Units" };

		tile = StoreTile(slider, -1800, "LastChance");
		LastChanceStore lastChance = tile.AddComponent<LastChanceStore>();
		lastChance.Icon = StoreIcons(tile, "LastChanceIcons");
		lastChance.Price = Text(tile, "LastChancePrice", "");
		lastChance.DiscribtionText = Text(tile, "LastChanceInfo", "");
		lastChance.Prices = new int[] { 500, 1000, 2000, 4000 };
		lastChance.Discribtions = new string[] { "- No last chance", "- 1 last chance", "- 2 last chances", "- 3 last chances" };

		tile = StoreTile(slider, -2100, "SuperButton");
		SuperItemButtonStore superButton = tile.AddComponent<SuperItemButtonStore>();
		superButton.img_active = Sprite(tile, "SuperButtonActive", "Active");
		superButton.PriceText = Text(tile, "SuperButtonPrice", "");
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

	// An icon whose frame shows the upgrade level.
	static tk2dAnimatedSprite StoreIcons(GameObject tile, string name)
	{
		tk2dAnimatedSprite icons = Make(name, tile).AddComponent<tk2dAnimatedSprite>();
		icons.spriteName = name;
		icons.clips = new tk2dAnimatedSprite.Clip[] { new tk2dAnimatedSprite.Clip("Levels", 1) };
		return icons;
	}

	// An upgradable item's tile: its Target is the item the game uses too; the descriptions tell
	// each level's lifetime.
	static void StoreItemTile(GameObject slider, float y, string name, EffectsManager.Effects tag, string lifetime)
	{
		GameObject tile = StoreTile(slider, y, name);
		StoreItem storeItem = tile.AddComponent<StoreItem>();
		storeItem.Target = MakeItem(tile, tag);
		storeItem.Clock = StoreIcons(tile, name + "Clock");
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
}
