/*
 * Drives the ring's light. FixedUpdate runs a red hit flash while isRingHit is set, a short
 * intensity pulse while DoPingPng is set, and always eases the light colour toward color. Other
 * scripts start these routines by setting the flags, and each routine clears its own flag when
 * done.
 */
using UnityEngine;

public class RingLight : MonoBehaviour
{

    public Color color;
    private float hitEffectTimer;
    float pingPongTimer;
    public bool isRingHit;
    public bool DoPingPng;

    // Use this for initialization
    void Start()
    {

        hitEffectTimer = 0;
        pingPongTimer = 0;
        DoPingPng = false;
        isRingHit = false;
        color = Color.white;
        hitEffectTimer = 0;
    }

    /// <summary>
    /// Over 1.5 s the light turns red in the first 0.05 s and flickers between 0 and 0.6 until 1.2
    /// s. It then eases toward 0.5, and finally resets to white at intensity 0.5.
    /// </summary>
    void RingHit()
    {
        hitEffectTimer += Time.deltaTime;
        if (hitEffectTimer < 0.05f)
            if (color != Color.red)
                color = Color.red;

        if (hitEffectTimer > 1.2f)
            light.intensity = Mathf.Lerp(light.intensity, 0.5f, Time.smoothDeltaTime * 10);
        else
            light.intensity = Mathf.PingPong(Time.time * 1.5f, 0.6f);

        if (hitEffectTimer > 1.5f)
        {
            light.intensity = 0.5f;
            color = Color.white;
            isRingHit = false;
            hitEffectTimer = 0;
        }
    }

    /// <summary>
    /// With t = 2 and speed = 3, as FixedUpdate passes them, intensity oscillates between 0 and 0.5
    /// for the first second, eases to 0.5 in the second, and then the pulse ends.
    /// </summary>
    public void PingPong(float t, float speed)
    {
        pingPongTimer += Time.deltaTime;
        if (pingPongTimer > t - 1f)
            light.intensity = Mathf.Lerp(light.intensity, 0.5f, Time.smoothDeltaTime * 5);
        else
            light.intensity = Mathf.PingPong(Time.time * speed, 0.5f);

        if (pingPongTimer > t)
        {
            light.intensity = 0.5f;
            DoPingPng = false;
            pingPongTimer = 0;

        }
    }


    public void TurnOn()
    {

        light.intensity = Mathf.Lerp(light.intensity, 0.5f, Time.smoothDeltaTime);
    }

    public void TurnOff()
    {
        light.intensity = Mathf.Lerp(light.intensity, 0f, Time.smoothDeltaTime);
    }

    void FixedUpdate()
    {
        if (isRingHit)
            RingHit();

        if (DoPingPng)
            PingPong(2f, 3f);

        if (Mathf.Abs(light.color.r - color.r) < 2f)
            light.color = Color.Lerp(light.color, color, Time.smoothDeltaTime * 5);
    }


}
