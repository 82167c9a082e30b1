/*
 * Drives the level flow: it owns the shared pause and level-end flags, picks a difficulty from
 * distance travelled, and spawns items through PathGenerator on a random timer. Start resets every
 * static field because static values survive between scene loads. LevelEnd is static and cannot
 * reach the LevelCleared prefab, so it raises showLevelCleared and the next FixedUpdate
 * instantiates the prefab.
 */
using System.Collections;
using UnityEngine;

public class GameMind : MonoBehaviour
{
    public enum DifficultyLevel { Easy = 0, Medium = 1, Hard = 2, LevelUp = 3 }
    public static DifficultyLevel difficultyLevel = DifficultyLevel.Easy;
    public RingMovement ring;

    public static bool PauseGame = false;
    PathGenerator pathGenerator;
    Item lastGeneratedItem;
    /// <summary>
    /// Percent shares used by SetDifficultyLevel. They persist between calls, are overwritten in
    /// the 500–750 and 750–1000 bands, and are lowered by LevelUp.
    /// </summary>
    int easyPercentage;
    int mediPercentage;







    float showItemTimer;
    public static bool LevelEnded = false;
    public GameObject LevelCleared;
    public GameObject Hints;
    float timeForNextItem;
    static bool showLevelCleared = false;







    /// <summary>
    /// Seconds that UnPauseGame waits before clearing PauseGame.
    /// </summary>
    public static float unPauseTime;

    // Use this for initialization
    void Start()
    {
        showLevelCleared = false;
        unPauseTime = 3;
        LevelEnded = false;
        difficultyLevel = DifficultyLevel.Easy;
        PauseGame = false;
        easyPercentage = 80;
        mediPercentage = 20;
        pathGenerator = gameObject.GetComponent<PathGenerator>();
        // The integer overload of Random.Range excludes the maximum, so the first item comes after
        // 5 to 9 seconds.
        timeForNextItem = Random.Range(5, 10);

        // Hints appear when no preference exists yet or when it is 1.
        if (!PlayerPrefs.HasKey("ShowHint"))
        {
            Instantiate(Hints);
        }
        else
        {
            if (PlayerPrefs.GetInt("ShowHint") == 1)
            {
                Instantiate(Hints);
            }
        }

    }


    /// <summary>
    /// Picks a level from distance bands using a roll of 0–99. With the 80/20 shares, rolls of 0–80
    /// give Easy and 81–99 give Medium. Distances of exactly 250, 500 or 750 match none of the open
    /// ranges and fall to the last branch.
    /// </summary>
    public void SetDifficultyLevel()
    {
        int probability = 0;
        if (GameStats.TotalLevelDistanceTravled < 250)
        {
            difficultyLevel = DifficultyLevel.Easy;
        }
        else
        {
            if (GameStats.TotalLevelDistanceTravled > 250 && GameStats.TotalLevelDistanceTravled < 500)
            {
                probability = Random.Range(0, 100);

                if (probability <= easyPercentage)
                {
                    difficultyLevel = DifficultyLevel.Easy;
                }
                else if (probability > easyPercentage && probability < (mediPercentage + easyPercentage))
                {
                    difficultyLevel = DifficultyLevel.Medium;
                }
            }
            else
            {
                if (GameStats.TotalLevelDistanceTravled > 500 && GameStats.TotalLevelDistanceTravled < 750)
                {
                    // With 50/50 shares, rolls of 0–50 give Easy and 51–99 give Medium.
                    easyPercentage = 50;
                    mediPercentage = 50;
                    probability = Random.Range(0, 100);

                    if (probability <= easyPercentage)
                    {
                        difficultyLevel = DifficultyLevel.Easy;
                    }
                    else if (probability > easyPercentage && probability < (mediPercentage + easyPercentage))
                    {
                        difficultyLevel = DifficultyLevel.Medium;
                    }
                }
                else
                {
                    if (GameStats.TotalLevelDistanceTravled > 750 && GameStats.TotalLevelDistanceTravled < 1000)
                    {
                        easyPercentage = 50;
                        mediPercentage = 35;
                        probability = Random.Range(0, 100);

                        // With 50/35 shares, 0–50 gives Easy, 51–84 Medium and 86–99 Hard; a roll
                        // of 85 matches no branch, so the previous level stays.
                        if (probability <= easyPercentage)
                        {
                            difficultyLevel = DifficultyLevel.Easy;
                        }
                        else if (probability > easyPercentage && probability < (mediPercentage + easyPercentage))
                        {
                            difficultyLevel = DifficultyLevel.Medium;
                        }
                        else if (probability > (easyPercentage + mediPercentage))
                        {
                            difficultyLevel = DifficultyLevel.Hard;
                        }
                    }
                    else
                    {
                        // LevelUp runs only when the level already equals LevelUp on entry.
                        if (difficultyLevel == DifficultyLevel.LevelUp)
                        {
                            LevelUp();
                        }

                        // Uses whatever shares the earlier bands and LevelUp left behind; here a
                        // roll equal to their sum falls through to Easy.
                        probability = Random.Range(0, 100);
                        if (probability <= easyPercentage)
                        {
                            difficultyLevel = DifficultyLevel.Easy;
                        }
                        else if (probability > easyPercentage && probability < (mediPercentage + easyPercentage))
                        {
                            difficultyLevel = DifficultyLevel.Medium;
                        }
                        else if (probability > (easyPercentage + mediPercentage))
                        {
                            difficultyLevel = DifficultyLevel.Hard;
                        }
                        else
                        { difficultyLevel = DifficultyLevel.Easy; }
                    }
                }
            }
        }
    }




    /// <summary>
    /// Ends the level: it pauses the game, marks the level ended, sets Energy to -1 and saves
    /// stats. The cleared prefab appears on the next FixedUpdate.
    /// </summary>
    public static void LevelEnd()
    {

        showLevelCleared = true;
        HUD_levelCleared.ShowMesssage();
        LevelEnded = true;
        PauseGame = true;
        GameStats.Energy = -1;
        GameStats.WriteToPrefs();
    }
    public static void PauseTheGame()
    {
        PauseGame = true;
    }

    /// <summary>
    /// Must be started as a coroutine. It triggers the UnPause effect at once but clears PauseGame
    /// only after unPauseTime seconds, so the game stays paused while the effect plays.
    /// </summary>
    public static IEnumerator UnPauseGame()
    {
        EffectsManager.effectToActivate = EffectsManager.Effects.UnPause;
        yield return new WaitForSeconds(unPauseTime);
        PauseGame = false;
    }

    /// <summary>
    /// Each call lowers Easy by 10, down to 20, and Medium by 5, down to 30; from 50/35 this gives
    /// 40/30, then 30/30, then 20/30. It also shortens paths to no fewer than 2 blocks.
    /// </summary>
    private void LevelUp()
    {
        if (easyPercentage > 20)
        {
            easyPercentage -= 10;
        }
        if (mediPercentage > 30)
        {
            mediPercentage -= 5;
        }
        ring.LevelUp();
        if (pathGenerator.blockPerPath > 2)
        {     
            pathGenerator.blockPerPath--;
        }
        if (EnergyUnit.HazzRange < 2)
        {
            EnergyUnit.HazzRange += 0.3f;
        }
        
    }

    void FixedUpdate()
    {
        // Checked before the pause return because LevelEnd pauses the game in the same call that
        // sets this flag.
        if (showLevelCleared)
        {
            Instantiate(LevelCleared);
            showLevelCleared = false;
        }

        if (PauseGame)
        {
            return;
        }
        showItemTimer += Time.deltaTime;
        if (showItemTimer > timeForNextItem)
        {
            pathGenerator.AddItem();
            showItemTimer = 0;
            // Later items come every 20 to 34 seconds.
            timeForNextItem = Random.Range(20, 35);
        }

    }

}
