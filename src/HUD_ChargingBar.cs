/*
 * Deactivates its own GameObject when the animated sprite's clip completes, so the bar disappears
 * once its animation ends.
 */
using UnityEngine;

public class HUD_ChargingBar : MonoBehaviour
{
    tk2dAnimatedSprite anim;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<tk2dAnimatedSprite>();
        anim.animationCompleteDelegate = HitCompleteDelegate;
    }

    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        gameObject.active = false;
    }
}
