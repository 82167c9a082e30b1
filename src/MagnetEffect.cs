/*
 * Timed magnet power-up. Enabling it shows the magnetic field and sets the static isMagneticActive
 * flag, and it switches itself off once the magnetic item's lifetime has passed.
 */
using UnityEngine;

public class MagnetEffect : MonoBehaviour
{

    public static bool isMagneticActive;
    public Item magneticItem;
    public GameObject magneticField;

    private float timer;
    public float duration = 0;



    void Start()
    {

    }

    void OnEnable()
    {
        timer = 0;
        duration = magneticItem.currentLifeTime;
        magneticField.active = true;
        if (!Options.Sound)
            magneticField.audio.Stop();

        isMagneticActive = true;

    }

    void OnDisable()
    {
        duration = magneticItem.currentLifeTime;
        magneticField.active = false;
        MagnetEffect.isMagneticActive = false;
    }

    void FixedUpdate()
    {
        if (GameMind.PauseGame)
            return;

        // The timer stops while the game is paused, so pauses don't shorten the effect.
        timer += Time.deltaTime;
        if (timer > duration)
            enabled = false;
    }


}
