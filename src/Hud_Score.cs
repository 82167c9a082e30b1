/*
 * Updates the score and energy-unit labels only when their GameStats values rise. It spawns the
 * charge effect at the units label whenever the static Animate flag is set, which happens once at
 * start.
 */
using UnityEngine;

public class Hud_Score : MonoBehaviour
{

//variables
 public tk2dTextMesh EnergyUnitsText;
 tk2dTextMesh scoreText;
int scoreVal;
int EUnum;
	
	 public static bool Animate ;        
	 public GameObject UnitsChargeEffect;	
	//executed after the scene is loaded
	 
	 
	 
	 void Start ()
	{
		EUnum = 0;
		scoreVal = 0;
		scoreText = gameObject.GetComponent<tk2dTextMesh>();
		scoreVal = 0;
		
		Animate = true;

	}
          
    //executed every frame
	 
	void Update()
	{
		
		
			if (Animate)
			{
				Instantiate(UnitsChargeEffect,EnergyUnitsText.transform.position,Quaternion.identity);
				Animate = false;
			}
			
		// Lower values are ignored, so a score that drops stays shown at its old maximum.
		if (scoreVal  < GameStats.Score)
			{
				scoreVal = GameStats.Score;
				
				scoreText.text = scoreVal.ToString();
				
				// Inserts thousands separators: 1234567 becomes 1,234,567. The second insert
				// counts 7 from the end because the first comma is now part of the text.
				if (scoreText.text.Length > 3)
				 scoreText.text = scoreText.text.Insert(scoreText.text.Length -3 , ",");
				 
				 if (scoreText.text.Length > 7)
				 scoreText.text = scoreText.text.Insert(scoreText.text.Length -7 , ",");
				 
				 scoreText.Commit();
			}
		
		if (EUnum < GameStats.LevelCurrency + GameStats.BonusCurrency)
			{
				EUnum = GameStats.LevelCurrency +  GameStats.BonusCurrency;
				EnergyUnitsText.text = EUnum.ToString();
				EnergyUnitsText.Commit();
			}
	}
}
