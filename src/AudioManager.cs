/*
 * Plays one queued sound effect per physics step. Other scripts set the static soundToPlay, and
 * FixedUpdate plays the matching clip through this object's AudioSource, then resets the request
 * to None. A later request made in the same step replaces an earlier one.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public enum PlaySound { None, EnergySucker, Charger, EnergyUnit, GoodItem, BadItem, PathHit, LevelEnd}
    public static PlaySound soundToPlay;

    public AudioClip energyUnit;
    public AudioClip badItemCollect;
    public AudioClip goodItemCollect;
    public AudioClip Charger;
    public AudioClip EnergySucker;
    public AudioClip PathHit;
    public AudioClip levelEnd;

    void Start()
    {
        soundToPlay = PlaySound.None;
    }

    void FixedUpdate()
    {
        // While the game is paused, the request is kept and plays after unpausing.
        if (GameMind.PauseGame)
        {
            return;
        }
        // With sound turned off, any pending request is dropped rather than kept for later.
        if (!Options.Sound)
        { soundToPlay = PlaySound.None; }
        switch (soundToPlay)
        {
            case PlaySound.PathHit:
			// Volume is set before every play because all clips on this source share it; energy
			// units play at 0.3 and the rest at 2.
			audio.volume=2;
                audio.PlayOneShot(PathHit);
                soundToPlay = PlaySound.None;
                break;
            case PlaySound.EnergySucker:
            audio.volume=2;
                audio.PlayOneShot(EnergySucker);
                soundToPlay = PlaySound.None;
                break;
            case PlaySound.Charger:
            audio.volume=2;
                audio.PlayOneShot(Charger);
                soundToPlay = PlaySound.None;
                break;
            case PlaySound.EnergyUnit:
            audio.volume=0.3f;
                audio.PlayOneShot(energyUnit);
                soundToPlay = PlaySound.None;
                break;
            case PlaySound.GoodItem:
            audio.volume=2;
                audio.PlayOneShot(goodItemCollect);

                soundToPlay = PlaySound.None;
                break;
            case PlaySound.BadItem:
            audio.volume=2;
                audio.PlayOneShot(badItemCollect);

                soundToPlay = PlaySound.None;
                break;
        }
    }
}
