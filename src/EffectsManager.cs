/*
 * Runs queued game effects from one static slot. Other code sets effectToActivate, and each
 * FixedUpdate the switch performs the matching branch, then clears the slot back to None. A branch
 * either enables an effect component on this GameObject or raises static flags on the HUD, audio
 * and stats classes. Only one effect can wait at a time, so a second assignment before the next
 * fixed step replaces the first. LastChance and EnergySucker hand over to RingHit instead of None,
 * so their hit feedback runs one fixed step later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectsManager : MonoBehaviour
{
    public enum Effects
    {
        None,
        UnPause,
        ScaleDown,
        LastChance,
        Charger,
        Speed,
        Magnetic,
        Repulsive,
        SuperRing,
        Sheild,
        EnergySucker,
        RingHit,
        Obstacle
    }


    /// <summary>
    /// Pending request. It is read and reset only inside FixedUpdate, so a request takes effect at
    /// the next physics step.
    /// </summary>
    public static Effects effectToActivate;

    ScaleDownEffect scaleDownEffect;
    SpeedEffect speedEffect;
    MagnetEffect magnetEffect;
    RepulsiveEffect repulsiveEffect;
    SuperEffect superEffect;
    SheildEffect shieldEffect;


    public ItemsRef itemsRef;
    public ParticleSystem loseEnergy;
    public GameObject barCharge;
    public GameObject unPauseText;
    public GameObject lastChanceText;
    public RingLight ringLight;



    void Start()
    {
        scaleDownEffect = gameObject.GetComponent<ScaleDownEffect>();
        speedEffect = gameObject.GetComponent<SpeedEffect>();
        magnetEffect = gameObject.GetComponent<MagnetEffect>();
        repulsiveEffect = gameObject.GetComponent<RepulsiveEffect>();
        superEffect = gameObject.GetComponent<SuperEffect>();
        shieldEffect = gameObject.GetComponent<SheildEffect>();

        // Effects start switched off and their static flags are cleared, so no power-up carries
        // over into a new run of the scene.
        scaleDownEffect.enabled = false;
        speedEffect.enabled = false;
        magnetEffect.enabled = false;
        MagnetEffect.isMagneticActive = false;
        repulsiveEffect.enabled = false;
        RepulsiveEffect.isRepulsiveActive = false;
        SheildEffect.isActive = false;
        shieldEffect.enabled = false;
        EffectsManager.effectToActivate = Effects.None;

    }


    /// <summary>
    /// Reveals one more character of txt after 0.08 s, then waits 1 s and deactivates the text
    /// object.
    /// </summary>
    IEnumerator DisplayText(tk2dTextMesh txt)
    {
        yield return new WaitForSeconds(0.08f);

        if (txt.maxChars < txt.text.Length)
        {
            txt.maxChars++;
            txt.Commit();
        }

        yield return new WaitForSeconds(1.0f);


        txt.gameObject.active = false;

    }

    void FixedUpdate()
    {
        // Setting enabled on an effect that is already enabled does not run its OnEnable again.
        // Picking up the same power-up while it runs therefore does not restart its timer.
        switch (effectToActivate)
        {
            case Effects.None:
                break;

            case Effects.Magnetic:
                GameStats.DistanceSinceLastPowerUp = 0;
                magnetEffect.enabled = true;
                effectToActivate = Effects.None;
                break;

            case Effects.Repulsive:
                repulsiveEffect.enabled = true;
                effectToActivate = Effects.None;
                break;

            case Effects.ScaleDown:
                scaleDownEffect.enabled = true;
                effectToActivate = Effects.None;
                break;

            case Effects.Sheild:
                GameStats.DistanceSinceLastPowerUp = 0;
                shieldEffect.enabled = true;
                effectToActivate = Effects.None;
                break;
            case Effects.Charger:
                GameStats.DistanceSinceLastPowerUp = 0;
                AudioManager.soundToPlay = AudioManager.PlaySound.Charger;
                // The charger item's currentLifeTime is passed as the amount of energy collected.
                GameStats.collectedEnergyUnit(itemsRef.ChargerItem.currentLifeTime);
                barCharge.active = true;
                Hud_Score.Animate = true;
                effectToActivate = Effects.None;
                break;


            case Effects.LastChance:
                AudioManager.soundToPlay = AudioManager.PlaySound.Charger;
                barCharge.active = true;
                HUd_LastChance.setLastChance = true;
                // OnEnable runs as soon as the shield is enabled and sets SheildEffect.isActive.
                // The RingHit branch reached next step then finds the shield up, skips the damage
                // feedback and only cancels the speed effect.
                shieldEffect.enabled = true;
                GameObject.Instantiate(lastChanceText);
                effectToActivate = Effects.RingHit;
                break;

            case Effects.Speed:
                speedEffect.enabled = true;
                effectToActivate = Effects.None;
                break;

            case Effects.SuperRing:
                GameStats.DistanceSinceLastPowerUp = 0;
                // SuperEffect eases the ring speed toward this value until its last three seconds.
                superEffect.targetSpeed = 8.0f;
                superEffect.enabled = true;
                effectToActivate = Effects.None;
                break;
            case Effects.EnergySucker:
                AudioManager.soundToPlay = AudioManager.PlaySound.EnergySucker;
                // Halves the energy, e.g. 0.8 becomes 0.4. The RingHit branch in the next step
                // then plays the hit feedback unless the shield is active.
                GameStats.Energy *= 0.5f;
                effectToActivate = Effects.RingHit;
                break;

            case Effects.UnPause:
                GameObject.Instantiate(unPauseText);
                effectToActivate = Effects.None;
                break;


            // Obstacle and RingHit run the same steps. Without a shield they play the sound (if
            // Options.Sound), animate the energy bar, reset the multiplier, flash the ring light,
            // vibrate and emit 100 particles. With or without a shield, the speed effect is
            // switched off.
            case Effects.Obstacle:
                if (!SheildEffect.isActive)
                {
                    if (Options.Sound)
                        audio.Play();
                    HUd_EnergyBar.Animate = true;
                    HUD_Multiplier.isActive = false;
                    ringLight.isRingHit = true;
                    Handheld.Vibrate();
                    loseEnergy.Emit(100);
                }
                if (speedEffect.enabled == true)
                    speedEffect.enabled = false;


                effectToActivate = Effects.None;
                break;

            case Effects.RingHit:
                if (!SheildEffect.isActive)
                {
                    if (Options.Sound)
                        audio.Play();
                    HUd_EnergyBar.Animate = true;
                    HUD_Multiplier.isActive = false;
                    ringLight.isRingHit = true;
                    Handheld.Vibrate();
                    loseEnergy.Emit(100);
                }
                if (speedEffect.enabled == true)
                    speedEffect.enabled = false;


                effectToActivate = Effects.None;
                break;
        }
    }
}
