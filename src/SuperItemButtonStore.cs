/*
 * Sells a repeatable power-up. Each Purchase spends Price, adds one to a count saved under
 * SuperItemButton, and shows that count. If any have been bought, Start shows the count and adds
 * one to the store's fully-upgraded total.
 */
using UnityEngine;

public class SuperItemButtonStore : MonoBehaviour {
	
	public bool isActive;
	public tk2dTextMesh DiscribtionText;
	public tk2dTextMesh PriceText;
	public tk2dSprite img_active;
	public int Price;
	int num;
	
	// Use this for initialization
	void Start () {
		isActive = false;
		if(PlayerPrefs.HasKey("SuperItemButton")) {
			img_active.gameObject.active = true;
			isActive = true;
			StoreManager.NumberOfFullyUpgradedItems ++;
			num = PlayerPrefs.GetInt("SuperItemButton");
			DiscribtionText.text = "ACTIVE\nYou have " + num;
			DiscribtionText.Commit();
		}
		else {
			num = 0;
			// The price is written only when none have been bought yet.
			PriceText.text = Price + "";
			PriceText.Commit();
			img_active.gameObject.active = false;
			isActive = false;
		}
		
		DiscribtionText.color = new Color32(6,74,144,255);
		DiscribtionText.Commit();
	}
	
	void Purchase(){
		if(StoreManager.PurchaseOperaton(Price)){
			isActive = true;
			img_active.gameObject.active = true;
			num ++;
			DiscribtionText.text = "ACTIVE\nYou have " + num;
			DiscribtionText.Commit();
			PlayerPrefs.SetInt("SuperItemButton", num);
		}
	}
	
	
}
