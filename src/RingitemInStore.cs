/*
 * Shows one ring in the store and tracks ownership through a per-ring preference key. Purchase
 * spends coins through StoreManager.PurchaseOperaton, then asks the parent to make this ring
 * active.
 */
using UnityEngine;

public class RingitemInStore : MonoBehaviour {
	
	public int ID;
	public int Price;
	public tk2dTextMesh priceText;
	public Transform tick;
	public bool purchased;
	
	void Awake() {
		tick.gameObject.active = false;
		if(PlayerPrefs.HasKey("Ring" + ID)) {
			purchased = true;
		}
		else {
			purchased = false;
		}
		
		// Ring 0 counts as owned even with no saved key.
		if(ID == 0) purchased = true;
		
		if(!purchased) {
			priceText.text = Price.ToString();
			priceText.Commit();
		}
	}
	
	void Start () {
	}
	
	void Purchase() {
		if(!purchased) {
			if(StoreManager.PurchaseOperaton(Price)) {
				PlayerPrefs.SetInt("Ring" + ID, 1);
				purchased = true;
			}
		}
		if(purchased) {
			// This is also sent when the ring is already owned, so tapping an owned ring just
			// selects it.
			transform.parent.SendMessage("ActivateRing", ID);
		}
	}
	public void setActive() {
		tick.gameObject.active = true;
		priceText.text = "Active";
		priceText.Commit();
	}
	
	public void setInActive() {
		tick.gameObject.active = false;
		priceText.text = "Use";
		priceText.Commit();
	}
	
	void FixedUpdate () {
	
	}
}
