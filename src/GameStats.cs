/*
 * Keeps one level's score, energy, distance and currency in static fields, so other classes read
 * and change them without holding an instance. Awake resets the per-level values and loads saved
 * totals and settings from PlayerPrefs. FixedUpdate then adds distUnit to the distance counters
 * each step, levels up past every 250 units and recomputes Score. The public static methods
 * RingHitVars and collectedEnergyUnit apply hits and pickups, and WriteToPrefs adds the level's
 * results to the saved totals. Awake must run first, because it sets FullEnergy, damageAmount and
 * the combo settings.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameStats : MonoBehaviour
{

	public static int Score;
	public static int LastHighScore;
	public static int TotalCurrency;
	public static int LevelCurrency;
	public static int BonusCurrency;
	public static float FullEnergy;
	public static float Energy;
	public static float damageAmount;
	public static float TotalGamePlayTime;
	public static float LevelTimePlayed;
	public static float timeSinceLastHit;
	public static int itemsMultiplyer;
	public static int AvidedObstacles;
	public static float speedUsageTimeContinous;
	public static float DistanceSinceLastHit;
	public static float distUnit;
	public static float TotalGamePlayDistanceTravled;
	public static float TotalLevelDistanceTravled;
	public static float DistanceSinceLastPowerUp;
	private static float DistanceSinceLastLevelUp;
	public static int TotalEnergyUnitsCollectedInLevel;
	private static int EnergyUnitsCollectedSinceLastHit;
	public static int numberOfhits = 0;

	public static int LastChance=0;

	private static int ItemsScore;
	private static int EnergUnitValue;
	private static int baseMultiplier;
	private static int comboCounter;
	private static int comboFreq;
	
	private int distanceMultiplyer;
	private float DistanceScore;

	private bool DisplayGotHighScore;

	public Item comboFreqItem;

	// Use this for initialization
	void Awake ()
	{
		DisplayGotHighScore = true;
		// A timeout of -1 keeps the device screen from sleeping during play.
		Screen.sleepTimeout = -1;

		TotalEnergyUnitsCollectedInLevel = 0;
		EnergyUnitsCollectedSinceLastHit = 0;
		ItemsScore = 0;
		distUnit = 0f;
		DistanceSinceLastLevelUp = 0f;
		DistanceScore = 0f;
		DistanceSinceLastHit = 0f;
		numberOfhits = 0;
		AvidedObstacles = 0;
		speedUsageTimeContinous = 0f;
		Score = 0;
		LevelTimePlayed = 0f;
		EnergUnitValue = 100;
		distanceMultiplyer = 5;
		DistanceSinceLastHit = 0f;
		DistanceSinceLastPowerUp = 0f;
		// Energy runs from 0 to FullEnergy, which is 1. A path hit removes 0.30, so the fourth
		// path hit from full energy brings it to zero or below.
		Energy =FullEnergy = 1f;
		damageAmount = 0.30f;
		LevelCurrency = 0;
        timeSinceLastHit = 0f;
		TotalLevelDistanceTravled = 0f;
		comboCounter=0;
		BonusCurrency=0;
		if (PlayerPrefs.HasKey ("Currency")) {
			TotalCurrency = PlayerPrefs.GetInt ("Currency");		
		} else {
			TotalCurrency = 0;		
		}


		if (PlayerPrefs.HasKey ("TotalTime")) {
			TotalGamePlayTime = PlayerPrefs.GetFloat ("TotalTime");		
		} else {
			TotalGamePlayTime = 0;		
		}

		if (PlayerPrefs.HasKey ("BaseMultiplier")) {
			itemsMultiplyer = PlayerPrefs.GetInt ("BaseMultiplier");		
		} else {
			itemsMultiplyer = 1;		
		}

		// The starting multiplier is kept so that a hit can undo the combo increases to
		// itemsMultiplyer.
		baseMultiplier = itemsMultiplyer;

		if (PlayerPrefs.HasKey ("LastChance")) {
			LastChance = PlayerPrefs.GetInt ("LastChance");		
		} else {
			LastChance = 0;		
		}

		if (PlayerPrefs.HasKey ("HighScore")) {
			LastHighScore = PlayerPrefs.GetInt ("HighScore");		
		}
		else
		{
			LastHighScore=0;		
		}
		comboFreqItem.Initialize ();
		// The combo threshold defaults to the item's currentLifeTime after Initialize, and a saved
		// ComboFreq value overrides it.
		comboFreq=comboFreqItem.currentLifeTime;
		if (PlayerPrefs.HasKey ("ComboFreq")) comboFreq = PlayerPrefs.GetInt ("ComboFreq");
		print ("Combo Freq = "+comboFreq);
		AchievmentsManager.SetAch ();
	}

	void FixedUpdate() {

		if (GameMind.LevelEnded || GameMind.PauseGame)
						return;

		if (DisplayGotHighScore) {
			// Shown at most once per Awake, and only if an earlier high score exists, so a
			// first-ever run gets no notice.
			if(Score>LastHighScore && LastHighScore>0){
					StartCoroutine(HUD_achDisplay.instance.ShowNotification("New High Score ","Score"));
					DisplayGotHighScore=false;
			}

		}
		timeSinceLastHit += Time.deltaTime;
		TotalLevelDistanceTravled += distUnit;
		DistanceSinceLastPowerUp += distUnit;
		DistanceSinceLastLevelUp += distUnit;

		// The counter is reset to 0 rather than reduced by 250, so any distance past 250 is
		// dropped.
		if (DistanceSinceLastLevelUp > 250) {
			IncreaseDistFactorAndLevelUp ();
		}		

		CalcTotalScore ();		
	}

	private void IncreaseDistFactorAndLevelUp(){

			GameMind.difficultyLevel = GameMind.DifficultyLevel.LevelUp;
			distanceMultiplyer += 5;

		
		string temp = TotalLevelDistanceTravled.ToString();
		// Cuts the text at the decimal point, so 251.7 becomes "251 Units Traveled".
		int temp2 = temp.IndexOf(".");
		if (temp2 >= 0)
			temp = temp.Remove(temp2);
		temp+=" Units Traveled";
		StartCoroutine(HUD_achDisplay.instance.ShowNotification(temp,"Dist"));
		
		DistanceSinceLastLevelUp = 0;
	}

	private void CalcTotalScore(){

		if (GameMind.LevelEnded || GameMind.PauseGame)
						return;
		
		// Each step adds distUnit × distanceMultiplyer × (achievements + 1). For example, 0.2 × 10
		// × 3 adds 6. The multiplier starts at 5 and grows by 5 at each level-up.
		DistanceScore += distUnit * distanceMultiplyer * (AchievmentsManager.totalNumberOfAchs+1);

		Score = (int)DistanceScore + ItemsScore;
	}

	public static void RingHitVars(string type)
	{
	
		// A path hit subtracts damageAmount. An obstacle sets Energy to -0.1, so it always
		// triggers the check below. Any other string changes nothing but still runs that check.
		switch (type) {

			case "path":
				numberOfhits ++;
			    timeSinceLastHit = 0f;
				Energy -= damageAmount;
				DistanceSinceLastHit = 0f;
				speedUsageTimeContinous = 0f;
				itemsMultiplyer = baseMultiplier;
				EnergyUnitsCollectedSinceLastHit = 0;
				break;

			case "Obstacle":
				Energy = -0.1f;
				numberOfhits ++;
				timeSinceLastHit = 0f;
				DistanceSinceLastHit = 0f;
				speedUsageTimeContinous = 0f;
				itemsMultiplyer = baseMultiplier;
				EnergyUnitsCollectedSinceLastHit = 0;
				break;

		}
		if (Energy <= 0) {		

			// A last chance refills energy and lowers the saved count, so it is spent across
			// sessions.
			if(LastChance>0)
			{
				Energy=FullEnergy;
				EffectsManager.effectToActivate=EffectsManager.Effects.LastChance;
				LastChance--;
				PlayerPrefs.SetInt("LastChance",LastChance);
			}
			else{
			GameMind.LevelEnd ();		
			}
		}
		// The clamp turns negative energy into 0 before it is displayed or used again.
		Energy = Mathf.Clamp (Energy, 0f, FullEnergy);
	}

	public static void WriteToPrefs() {
		if (PlayerPrefs.HasKey ("Currency")) {
			// The level's earnings are added to the stored value, not to the in-memory
			// TotalCurrency.
			TotalCurrency = PlayerPrefs.GetInt ("Currency") + LevelCurrency+BonusCurrency;
			PlayerPrefs.SetInt ("Currency", TotalCurrency);		
		} else {
			PlayerPrefs.SetInt ("Currency", LevelCurrency+BonusCurrency);		
			TotalCurrency = LevelCurrency+BonusCurrency;		
		}
		// The comparison is against the high score that Awake loaded.
		if (Score > LastHighScore) {
			PlayerPrefs.SetInt ("HighScore", Score);		
		}

		float temp=0f;

		if (PlayerPrefs.HasKey ("TotalTime")) {
			temp = PlayerPrefs.GetFloat ("TotalTime");		
		}

		PlayerPrefs.SetFloat ("TotalTime", LevelTimePlayed+temp);

		if (PlayerPrefs.HasKey ("TotalDistance")) {
			temp = PlayerPrefs.GetFloat ("TotalDistance");
			PlayerPrefs.SetFloat ("TotalDistance", temp+TotalLevelDistanceTravled);
		}
		else
		{
			PlayerPrefs.SetFloat ("TotalDistance", TotalLevelDistanceTravled);		
		}
	}

	public static void collectedEnergyUnit(int num)
	{
		for (int i=0; i<num; i++) {

			// Below full energy, a unit restores 0.01 energy and breaks the combo. At full energy,
			// it scores EnergUnitValue × itemsMultiplyer.
			if (Energy < FullEnergy) {
				comboCounter=0;
				Energy += 0.01f;
			} else {
				if(!HUD_Multiplier.isActive)
				{
					HUD_Multiplier.isActive=true;
				}

				ItemsScore += (EnergUnitValue * itemsMultiplyer);
				comboCounter++;
			
				// The count must exceed comboFreq. With comboFreq 3, the fourth scoring unit in a
				// row raises the multiplier and restarts the count.
				if(comboCounter>comboFreq)
				{
					itemsMultiplyer++;
					HUD_Multiplier.Animatie=true;
					comboCounter=0;
				}
				
			}

			
			// Every unit earns currency, whichever branch it took.
			LevelCurrency ++;
			TotalEnergyUnitsCollectedInLevel++;
			EnergyUnitsCollectedSinceLastHit++;
		}
		
	}



}
