/*
 * Shop entry for the "LastChance" upgrade, whose level in PlayerPrefs indexes Prices, Discribtions
 * and the icon frame. Purchase charges the current price and saves the level plus one. UpdateInfo
 * marks the item fully upgraded when the level is the last index of Prices. In that case it shows
 * that level's description with "--" as the price.
 */
using UnityEngine;

public class LastChanceStore : MonoBehaviour 
{
	public tk2dTextMesh DiscribtionText;
	public tk2dTextMesh Price;
	public tk2dAnimatedSprite Icon;
	public int[] Prices;
	public string[] Discribtions;
	private int currentLevel;
	private bool FullyUpgraded;
	
	// Use this for initialization
	void Start () 
	{
		FullyUpgraded = false;
		currentLevel =0;
		if(PlayerPrefs.HasKey("LastChance"))
		{
			currentLevel = PlayerPrefs.GetInt("LastChance");
		
		}
		
		DiscribtionText.color = new Color32(6,74,144,255); 
		DiscribtionText.Commit(); 
		
		UpdateInfo();
	}
	
		//Button callback
	void Purchase()
	{
		if(FullyUpgraded)
			return;
		
		if(StoreManager.PurchaseOperaton(Prices[currentLevel]))
		{
				currentLevel ++; 
				PlayerPrefs.SetInt("LastChance",currentLevel);
			UpdateInfo();
		}
	}
	
	void UpdateInfo()
	{
	
		// With a 4-entry Prices array, level 3 is the top; its price text is first written, then
		// replaced by "--" further down.
		if(currentLevel == Prices.Length-1)
		{
			FullyUpgraded = true;
		}
		
	Price.text = Prices[currentLevel].ToString();
	Price.Commit();	
			
	if(Icon)
	{
		Icon.Play();
		Icon.SetFrame(currentLevel);
		Icon.Stop();
	}		
			
		string writing = string.Empty;
		
		if(FullyUpgraded == false)
		{
			// For example, level 1 shows its own description followed by "Upgrade to 2".
			writing = Discribtions[currentLevel] + "\n- Upgrade to "+ (currentLevel + 1).ToString();
		}
		else
		{
			writing = "- FULLY UPGRADED\n" + Discribtions[currentLevel] ;
			Price.text = "--";
			Price.Commit();	
		}
		
	DiscribtionText.maxChars = writing.Length;
	DiscribtionText.text = writing;
	DiscribtionText.Commit();	
			
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
