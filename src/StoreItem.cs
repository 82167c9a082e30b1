/*
 * Runs the store tile for an upgradable Item. It reads the item's current level and shows the
 * matching clock frame, lifetime, price and description. On Purchase it pays that level's price,
 * raises the level and saves it under the item's internalTag.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour {
	
	public Item Target;
	public tk2dAnimatedSprite Clock;
	public tk2dTextMesh IconText;
	public tk2dTextMesh PriceText;
	public tk2dTextMesh DiscribtionText;
	public string[] Discribtions;
	bool FullyUpgraded;
	
	void Start () {
		FullyUpgraded = false;
		Target.Initialize();
		UpdateInfo();
		DiscribtionText.color = new Color32(6,74,144,255);
		DiscribtionText.Commit();
	}
	
	void UpdateInfo () {
		// The last Prices index means fully upgraded. For example, with four prices, level 3 is
		// full. Below that, the description reads LifeTimes[level+1], so LifeTimes must have at
		// least as many entries as Prices.
		if (Target.currentUpgradeLvel == Target.Prices.Length - 1) FullyUpgraded = true;
		if (Clock) {
			Clock.Play();
			Clock.SetFrame(Target.currentUpgradeLvel);
			Clock.Stop();
		}
		
		if (IconText) {
			IconText.text = Target.LifeTimes[Target.currentUpgradeLvel] + "";
			IconText.Commit();
		}
		
		PriceText.text = Target.Prices[Target.currentUpgradeLvel] + "";
		PriceText.Commit();

		string discription = string.Empty;
		if(!FullyUpgraded) {
			discription = Discribtions[Target.currentUpgradeLvel] + "\n- Upgrade to " + Target.LifeTimes[Target.currentUpgradeLvel+1];
		}
		else {
			discription = "- FULLY UPGRADED\n" + Discribtions[Target.currentUpgradeLvel];
			// This adds one every time UpdateInfo runs at full level, which includes Start.
			StoreManager.NumberOfFullyUpgradedItems++;
			PriceText.text = "--";
			PriceText.Commit();
		}
		
		DiscribtionText.maxChars = discription.Length;
		DiscribtionText.text = discription;
		DiscribtionText.Commit();
	}
	
	void Purchase () {
		if(!FullyUpgraded &&StoreManager.PurchaseOperaton(Target.Prices[Target.currentUpgradeLvel])){
			Target.currentUpgradeLvel ++;
			PlayerPrefs.SetInt(Target.internalTag.ToString(),Target.currentUpgradeLvel);
			PlayerPrefs.SetInt("Currency",StoreManager.CurrencyVal);
			if (Target.GetComponent<Item>()) Target.GetComponent<Item>().Initialize();
			UpdateInfo();
			// The saved ItemsUpgraded count grows only on the purchase that reaches the last
			// level.
			if(FullyUpgraded) {
				int num = 0;
				if(PlayerPrefs.HasKey("ItemsUpgraded")) {
					num = PlayerPrefs.GetInt("ItemsUpgraded");
				}
				num++;
				PlayerPrefs.SetInt("ItemsUpgraded", num);
			}
		}
	}
}
