/*
 * Shop entry for an upgrade whose level is saved in PlayerPrefs under "BaseMultiplier". Start
 * reads the saved value, or 0 when it is missing. Purchase spends currency through StoreManager
 * and raises the value by 2, up to 10. UpdateInfo then redraws the description, price and icon
 * frame from that value. While the item is not fully upgraded, the value is used directly as an
 * index, so Prices and Discribtions must cover the even indices 0 to 8.
 */
using UnityEngine;

public class BaseItemStore : MonoBehaviour 
{
	public tk2dAnimatedSprite Icons;
	public tk2dTextMesh Price;
	public tk2dTextMesh DiscribtionText;
	public string[] Discribtions;
	public int[]  Prices;
	
	/// <summary>
	/// Set once comboVal reaches 10; it blocks further purchases and switches the text and price to
	/// their final form.
	/// </summary>
	private bool FullyUpgraded;
	
	private int comboVal;

	// Use this for initialization
	void Start () 
	{
	FullyUpgraded = false;
	
	if(PlayerPrefs.HasKey("BaseMultiplier"))
	{
		comboVal = PlayerPrefs.GetInt("BaseMultiplier");
	}
	else
	{
		comboVal = 0;
	}
	
	if(comboVal == 10)
	{
		FullyUpgraded = true;
	}
	
	UpdateInfo();
	
	DiscribtionText.color = new Color32(6,74,144,255); 
	DiscribtionText.Commit(); 

	}
	
	
	//Button callback
	void Purchase()
	{
		if(FullyUpgraded)
			return;
		
		// The price is read before the increment, e.g. at level 4 Prices[4] is charged and the
		// level becomes 6.
		if(StoreManager.PurchaseOperaton(Prices[comboVal]))
		{
				comboVal +=2; 
				PlayerPrefs.SetInt("BaseMultiplier",comboVal);
			
			if(comboVal == 10)
			{
				FullyUpgraded = true;
			}
			
			UpdateInfo();
			
			if(FullyUpgraded ) 
			{
				// Each store item that reaches its top level adds one to the shared
				// "ItemsUpgraded" counter, which ComboItemStore also increments.
				int fullyUOnlyOnce = 0;
				if(PlayerPrefs.HasKey("ItemsUpgraded"))
				{
					fullyUOnlyOnce = PlayerPrefs.GetInt("ItemsUpgraded");
				}
				fullyUOnlyOnce++;
				PlayerPrefs.SetInt("ItemsUpgraded",fullyUOnlyOnce);
			}
		}

	}	
	
	void UpdateInfo()
	{
		
			
		string writing = string.Empty;
		
		if(FullyUpgraded == false)
		{
			// Shows the level the next purchase gives, e.g. at level 2 it reads "Upgrade to 4".
			writing = "- " + Discribtions[comboVal] + "\n- Upgrade to "+ (comboVal + 2).ToString();
		}
		else
		{
		
			writing = "- FULLY UPGRADED\n- Combo starts at " + (comboVal) ;
		}
		
	DiscribtionText.maxChars = writing.Length;
	DiscribtionText.text = writing;
	DiscribtionText.Commit();	
			
			
	if(FullyUpgraded)
	{
		Price.text = "--";
		Price.Commit();	
	}
	else
	{
	Price.text = Prices[comboVal].ToString();
	Price.Commit();	
	}
			
	// Play, SetFrame and Stop together leave the frame matching the level showing as a still icon.
	Icons.Play();
	Icons.SetFrame(comboVal);
	Icons.Stop();
	}
}
