/*
 * Shop entry for the combo-frequency upgrade, saved in PlayerPrefs under "ComboFreq". The saved
 * value is an energy-unit interval that starts at 75 and drops by 10 per purchase. Start maps the
 * saved interval to upgradeLevel, which indexes Prices and Discribtions and picks the icon frame.
 * Purchase charges the current level's price, lowers the interval and advances the level. The item
 * counts as fully upgraded once the interval is 35 or lower.
 */
using UnityEngine;

public class ComboItemStore : MonoBehaviour 
{
	public tk2dAnimatedSprite Icons;
	public tk2dTextMesh Price;
	public tk2dTextMesh DiscribtionText;
	public string[] Discribtions;
	public int[]  Prices;
	
	private bool FullyUpgraded;
	/// <summary>
	/// Derived from comboVal as 75→0, 65→1, 55→2, 45→3 and 35→4; a saved value outside these leaves
	/// it at its default of 0.
	/// </summary>
	private int upgradeLevel;
	
	private int comboVal;
	
	// Use this for initialization
	void Start () 
	{
	FullyUpgraded = false;
	
	if(PlayerPrefs.HasKey("ComboFreq"))
	{
		comboVal = PlayerPrefs.GetInt("ComboFreq");
	}
	else
	{
		comboVal = 75;
	}
	
	if(comboVal <= 35)
	{
		FullyUpgraded = true;
	}
	
	switch(comboVal)
	{
		case 75:
		upgradeLevel = 0;
		break;
		
		case 65:
		upgradeLevel = 1;
		break;
		
		case 55:
		upgradeLevel = 2;
		break;
		
		case 45:
		upgradeLevel = 3;
		break;
		
		case 35:
		upgradeLevel = 4;
		break;
	}
	UpdateInfo();
	}
	
	
	//Button callback
	void Purchase()
	{
		if(!FullyUpgraded)
		{
			if(StoreManager.PurchaseOperaton(Prices[upgradeLevel]))
			{
					// A lower interval means a combo every fewer energy units, e.g. 65 becomes 55
					// and upgradeLevel moves from 1 to 2.
					comboVal -=10; 
					PlayerPrefs.SetInt("ComboFreq",comboVal);
				
				if(comboVal <= 35)
				{
					FullyUpgraded = true;
				}
				upgradeLevel ++;
				UpdateInfo();
				
				if(FullyUpgraded )
				{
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
	}	
	
	void UpdateInfo()
	{
		
			
		string writing = string.Empty;
		
		if(FullyUpgraded == false)
		{
			// Shows the interval the next purchase would give, e.g. at 55 it reads "Upgrade to
			// 45".
			writing = "- " +Discribtions[upgradeLevel] + "\n- Upgrade to "+ (comboVal-10).ToString();
		}
		else
		{
		
			writing = "- FULLY UPGRADED\n- Combo increae every " + (comboVal).ToString()+ "Energy Units"  ;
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
	Price.text = Prices[upgradeLevel].ToString();
	Price.Commit();	
	}
	// The icon is optional here; the sprite frame is only updated when one is assigned.
	if(Icons)
	{	
		Icons.Play();
		Icons.SetFrame(upgradeLevel);
		Icons.Stop();
	}
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
