/*
 * Timed shield. OnEnable sets the static isActive flag that EffectsManager checks before hit
 * feedback, shows the shield object with a transparent white material colour, and picks the
 * duration. FixedUpdate fades the shield in over 2 s, blinks it in the last 2 s, then disables it,
 * which clears the flag.
 */
using UnityEngine;

public class SheildEffect : MonoBehaviour
{
    public Item shieldItem;
    public GameObject shieldObject;
    public float timer;
    public float duration;
    public float customDuration;

    Color shieldColor;
    Material shieldMaterial;

    public static bool isActive;

    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (GameMind.PauseGame)
            return;
        timer += Time.deltaTime;
        if (timer < 2f)
        {
            shieldColor.a = Mathf.Lerp(shieldColor.a, 1f, Time.smoothDeltaTime);
            shieldMaterial.color = shieldColor;
        }
        if (timer > duration - 2f)
        {
            shieldColor.a = Mathf.PingPong(Time.time * 3f, 1);
            shieldMaterial.color = shieldColor;

        }

        if (timer >= duration)
            enabled = false;
    }

    void OnEnable()
    {
        isActive = true;
        timer = 0;
        // A non-zero customDuration, as SuperEffect sets, wins over the item lifetime. OnDisable
        // resets it to 0 so the next plain pickup uses the item again.
        if (customDuration != 0)
        {
            duration = customDuration;
        }
        else
            duration = shieldItem.currentLifeTime;
        shieldObject.active = true;

        shieldMaterial = shieldObject.renderer.material;

        shieldColor = Color.white;
        shieldColor.a = 0;

        shieldMaterial.color = shieldColor;
    }


    void OnDisable()
    {
        customDuration = 0;
        SheildEffect.isActive = false;
        if (shieldObject != null)
            shieldObject.active = false;
    }
}
