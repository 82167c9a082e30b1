/*
 * Tracks a fixed set of achievements whose earned state is stored in PlayerPrefs, with each
 * achievement's title as its key. AchievmentsManager.SetAch builds every Achievement, and each
 * constructor reads its saved value to mark itself obtained and raise the shared
 * totalNumberOfAchs. SetAch must run before FixedUpdate, because the static fields are null until
 * then. FixedUpdate then polls GameStats on every physics step and calls Obtained on any
 * achievement whose threshold is met. Obtained saves the achievement, shows a HUD notification and
 * adds its currency reward to GameStats.BonusCurrency.
 */
using UnityEngine;
using System.Linq.Expressions;

/// <summary>
/// One achievement: its display text, its reward and whether it has been earned. The title is also
/// the PlayerPrefs key, so renaming a title stops it from matching earlier saves.
/// </summary>
public class Achievement
{

    private HUD_achDisplay achDisplay;
    /// <summary>
    /// True only when the stored value is 2 and the loaded level is not build index 2.
    /// </summary>
    public bool isNew=false;
    public int currencyVal;
    public string Title;
    public string Discribtion;
    /// <summary>
    /// Set by the constructor for any saved title and by Obtained; once it is true, Obtained does
    /// nothing.
    /// </summary>
    private bool isObtained;
    public Achievement(string title, string discr, int cVal)
    {

        Title = title;
        Discribtion = discr;
        currencyVal = cVal;

        // Any existing key counts as earned, whatever its value; a stored 2 also marks the
        // achievement as new.
        if(PlayerPrefs.HasKey(Title))
        {
            if(PlayerPrefs.GetInt(Title)==2)
            {
                isNew=true;
                // Loading level index 2 clears the new flag and rewrites the stored value as 1, so
                // later constructions see the achievement as earned but not new.
                if(Application.loadedLevel==2)
                {
                    isNew=false;
                    PlayerPrefs.SetInt(Title,1);
                }
            }
            else    
            {
                isNew=false;
            }
            // SetAch zeroes the total before building, so afterwards the total equals the number
            // of titles found in PlayerPrefs; that number is also saved under AchNum.
            AchievmentsManager.totalNumberOfAchs++;
            PlayerPrefs.SetInt("AchNum",AchievmentsManager.totalNumberOfAchs);
            isObtained=true;
        }
    }

    /// <summary>
    /// Awards the achievement once: it stores 2 under the title, so the next construction marks it
    /// new, and it raises both the running count and the per-level count. The reward feeds
    /// BonusCurrency, which the energy achievements also add in. For example, with LevelCurrency at
    /// 1900, earning a 100-point achievement lifts the sum to 2000, and Underage fires on the next
    /// check.
    /// </summary>
    public void Obtained()
    {
        if (!isObtained)
        {
            PlayerPrefs.SetInt(Title,2);
            
            // HUD_achDisplay.instance must already be set when any achievement is earned, since
            // the notification coroutine runs on it.
            HUD_achDisplay.instance.StartCoroutine(HUD_achDisplay.instance.ShowNotification(Discribtion,"Ach"));
            Hud_Score.Animate=true;

            AchievmentsManager.totalNumberOfAchs++;
            AchievmentsManager.levelNumberOfAchs++;
            
            GameStats.BonusCurrency += currencyVal;
            isObtained = true;
		}
	}

	public bool IsObtained()
    {
		return isObtained;
	}

}

/// <summary>
/// Holds the achievements in static fields so other code can reach them without an instance, and
/// checks their conditions on each physics step.
/// </summary>
public class AchievmentsManager : MonoBehaviour
{
    public static Achievement ThumpsUp;
    public static Achievement MasterOfDeath;
    public static Achievement Hero;

    public static Achievement SpeedKing;
    public static Achievement FreeWay;
    public static Achievement HighWay;

    public static Achievement LuckyRing;
    public static Achievement HitChallangeChamp;
    public static Achievement Chairman;

    public static Achievement Underage;
    public static Achievement Rocky;
    public static Achievement Energyholic;

    public static Achievement MasterKey;

    public static Achievement NightWalker;
    public static Achievement TakeARide;
    public static Achievement Athletics;
	public static Achievement Skiplogist;

    public static Achievement DodgeMaster;
    public static Achievement Fugitive;
    public static Achievement BountyHunter;

    public static Achievement PiggyRing;
    public static Achievement ItemsLover;

    public static Achievement FirstStep;
    public static Achievement TheBoss;

    public static Achievement MultiMIllionere;
    public static Achievement MoneyMaster;

    public static Achievement ComboMan;
    public static Achievement FightClub;
    public static Achievement RockStar;

    public static Achievement PieceOfCake;
    public static Achievement PowerSaver;
    public static Achievement MIssionImpossible;

    public static Achievement aPlus;
    public static Achievement EnoughIsEnough;

    /// <summary>
    /// Counts achievements earned through Obtained since the last SetAch.
    /// </summary>
    public static int levelNumberOfAchs;
    /// <summary>
    /// Counts earned achievements overall: those loaded from PlayerPrefs plus those earned through
    /// Obtained since SetAch.
    /// </summary>
    public static int totalNumberOfAchs;
    /// <summary>
    /// Read from PlayerPrefs only in SetAch, so a change to ItemsUpgraded is seen only after SetAch
    /// runs again.
    /// </summary>
    static int numberOfUpgradeditems;


    public HUD_achDisplay achDisplay;

    void Start()
    {
    }
    /// <summary>
    /// Rebuilds every achievement from saved state. The total is zeroed first because each
    /// constructor increments it for a saved title; calling SetAch again without zeroing would
    /// count the saved achievements twice.
    /// </summary>
    public static void SetAch()
    {
        totalNumberOfAchs= 0;
        ThumpsUp = new Achievement("Thumps Up", "10 Obstacles avoided successfully", 100);
        MasterOfDeath = new Achievement("Master Of Death", "20 Obstacles avoided successfully", 250);
        Hero = new Achievement("Hero", "30 Obstacles avoided successfully", 500);

        SpeedKing = new Achievement("Speed King", "Continuous speed for 30 seconds", 100);
        FreeWay = new Achievement("FreeWay", "Continuous speed for 45 seconds", 250);
        HighWay = new Achievement("HighWay", "Continuous speed for 60 seconds", 500);

        LuckyRing = new Achievement("Lucky Ring", "No Hits for 2 minutes", 100);
        HitChallangeChamp = new Achievement("Hit Challenge Champ", "No Hits for 5 minutes", 250);
        Chairman = new Achievement("Chairman", "No Hits for 10 minutes", 500);

        Underage = new Achievement("Underage", "2000 Energy units collected", 100);
        Rocky = new Achievement("Rocky", "4000 Energy units collected", 250);
        Energyholic = new Achievement("Energyholic", "6000 Energy units collected", 500);

        NightWalker = new Achievement("Night Walker", "500 Units traveled", 100);
        TakeARide = new Achievement("Take a ride", "1000 Units travele", 250);
        Athletics = new Achievement("Athlete", "1500 Units travele", 500);

        FirstStep = new Achievement("First Step", "1,000,000 Points scored", 100);
        TheBoss = new Achievement("The Boss", "5,000,000 Points scored", 250);
        MoneyMaster = new Achievement("Money Master", "10,000,000 Points scored", 500);
        MultiMIllionere = new Achievement("Multi Millionaire", "20,000,000 Points scored", 1000);

        ComboMan = new Achievement("Combo Man", "X10 combo Got", 100);
        RockStar = new Achievement("Rock Star", "X25 combo Got", 250);
        FightClub = new Achievement("Fight Club", "X50 combo Got", 500);

        PieceOfCake = new Achievement("Piece Of Cake", "250 Units traveled without power ups", 100);
        PowerSaver = new Achievement("Power Saver", "500 Units traveled without power ups", 250);
        MIssionImpossible = new Achievement("Mission Impossible", "1000 Units traveled without power ups", 500);
        aPlus= new Achievement("A+", "All Items Fully Upgraded", 500);
        EnoughIsEnough= new Achievement("Enough Is Enough", "All Achievements completed", 500);

        // A missing key means no items have been upgraded yet.
        if(PlayerPrefs.HasKey("ItemsUpgraded"))
        {
            numberOfUpgradeditems=PlayerPrefs.GetInt("ItemsUpgraded");
        }
        else
        {
            numberOfUpgradeditems=0;
        }
        // The per-level count restarts here, while the total keeps the count loaded from saves.
        levelNumberOfAchs = 0;
    }




    /// <summary>
    /// Checks each unearned achievement against GameStats. Several can be earned in the same step,
    /// and each starts its own notification. Nothing is checked while the game is paused.
    /// </summary>
    void FixedUpdate()
    {
        if (GameMind.PauseGame)
        {
            return;
        }

        if(!aPlus.IsObtained())
        {
            // Five upgraded items earn A+.
            if(numberOfUpgradeditems>=5)
            {
                aPlus.Obtained();
            }
        }
        
         if(!EnoughIsEnough.IsObtained())
        {
            // 26 is the number of other achievements built in SetAch, so this needs all of them.
            // Because this check runs first, achievements earned by the checks below are counted
            // on the next step.
            if(totalNumberOfAchs>=26)
            {
                EnoughIsEnough.Obtained();
            }
        }
            if (!ThumpsUp.IsObtained())
            {
                if (GameStats.AvidedObstacles >= 10)
                {
                    ThumpsUp.Obtained();
                }
            }

            if (!MasterOfDeath.IsObtained())
            {
                if (GameStats.AvidedObstacles >= 20)
                {
                    MasterOfDeath.Obtained();

                }
            }

            if (!Hero.IsObtained())
            {
                if (GameStats.AvidedObstacles >= 30)
                {
                    Hero.Obtained();

                }
            }

            if (!SpeedKing.IsObtained())
            {
                // The speed tests are strict, so exactly 30 seconds of continuous speed is not
                // enough.
                if (GameStats.speedUsageTimeContinous > 30)
                {
                    SpeedKing.Obtained();

                }
            }

            if (!FreeWay.IsObtained())
            {
                if (GameStats.speedUsageTimeContinous > 45)
                {
                    FreeWay.Obtained();

                }
            }

            if (!HighWay.IsObtained())
            {
                if (GameStats.speedUsageTimeContinous > 60)
                {
                    HighWay.Obtained();

                }
            }

            if (!LuckyRing.IsObtained())
            {
                // The limits 120, 300 and 600 match the 2, 5 and 10 minutes in the descriptions
                // when read as seconds.
                if (GameStats.timeSinceLastHit > 120)
                {
                    LuckyRing.Obtained();

                }
            }

            if (!HitChallangeChamp.IsObtained())
            {
                if (GameStats.timeSinceLastHit > 300)
                {
                    HitChallangeChamp.Obtained();

                }
            }

            if (!Chairman.IsObtained())
            {
                if (GameStats.timeSinceLastHit > 600)
                {
                    Chairman.Obtained();

                }
            }

            if (!Underage.IsObtained())
            {
                // Energy here is collected level currency plus achievement bonuses, so rewards
                // from earlier achievements count toward these tiers.
                if (GameStats.LevelCurrency+GameStats.BonusCurrency >= 2000)
                {
                    Underage.Obtained();

                }
            }

            if (!Rocky.IsObtained())
            {
                if (GameStats.LevelCurrency+GameStats.BonusCurrency >= 4000)
                {
                    Rocky.Obtained();

                }
            }

            if (!Energyholic.IsObtained())
            {
                if (GameStats.LevelCurrency+GameStats.BonusCurrency >= 6000)
                {
                    Energyholic.Obtained();

                }
            }

            if (!NightWalker.IsObtained())
            {
                // Uses the whole-level distance, unlike the power-up group below, which uses
                // distance since the last power-up.
                if (GameStats.TotalLevelDistanceTravled >500)
                {
                    NightWalker.Obtained();

                }
            }

            if (!TakeARide.IsObtained())
            {
                if (GameStats.TotalLevelDistanceTravled >1000)
                {
                    TakeARide.Obtained();

                }
            }

            if (!Athletics.IsObtained())
            {
                if (GameStats.TotalLevelDistanceTravled >1500)
                {
                    Athletics.Obtained();

                }
            }

            if (!FirstStep.IsObtained())
            {
                if (GameStats.Score >=1000000)
                {
                    FirstStep.Obtained();

                }
            }

            if (!TheBoss.IsObtained())
            {
                if (GameStats.Score>= 5000000)
                {
                    TheBoss.Obtained();

                }
            }

            if (!MoneyMaster.IsObtained())
            {
                if (GameStats.Score>= 10000000)
                {
                    MoneyMaster.Obtained();

                }
            }

            if (!MultiMIllionere.IsObtained())
            {
                // This top tier needs strictly more than 20,000,000, while the lower score tiers
                // also accept equality.
                if (GameStats.Score > 20000000)
                {
                    MultiMIllionere.Obtained();

                }
            }
            

            if (!ComboMan.IsObtained())
            {
                // FightClub at 50 is checked before RockStar at 25, so reaching 50 in one step
                // earns both, and FightClub's notification starts first.
                if (GameStats.itemsMultiplyer >= 10)
                {
                    ComboMan.Obtained();

                }
            }

            if (!FightClub.IsObtained())
            {
                if (GameStats.itemsMultiplyer >= 50)
                {
                    FightClub.Obtained();

                }
            }

            if (!RockStar.IsObtained())
            {
                if (GameStats.itemsMultiplyer >= 25)
                {
                    RockStar.Obtained();

                }
            }

            if (!PieceOfCake.IsObtained())
            {
                if (GameStats.DistanceSinceLastPowerUp >250)
                {
                    PieceOfCake.Obtained();

                }
            }

            if (!PowerSaver.IsObtained())
            {
                if (GameStats.DistanceSinceLastPowerUp > 500)
                {
                    PowerSaver.Obtained();

                }
            }

            if (!MIssionImpossible.IsObtained())
            {
                if (GameStats.DistanceSinceLastPowerUp > 1000)
                {
                    MIssionImpossible.Obtained();

                }
            }
    }

}
