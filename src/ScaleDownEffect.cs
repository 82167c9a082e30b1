/*
 * Shrinks the ring for a timed period. The scale is saved on enable, eased toward targetScale
 * after 1.5 s and eased back from one second before duration, and OnDisable restores it exactly.
 * The ring light pulses at the start and again two seconds before the end.
 */
using UnityEngine;

public class ScaleDownEffect : MonoBehaviour
{

    public RingLight ringLight;

    public Vector3 targetScale;
    Vector3 originalScale;
    public float duration;
    private float timer;
    void Start()
    {

    }

    void OnEnable()
    {
        timer = 0;
        originalScale = transform.localScale;
        ringLight.DoPingPng = true;
    }

    void OnDisable()
    {
        transform.localScale = originalScale;
    }

    void FixedUpdate()
    {
        if (GameMind.PauseGame)
            return;

        timer += Time.deltaTime;
        if (timer > 1.5f)
            transform.localScale = Vector3.Lerp(transform.localScale, targetScale, Time.smoothDeltaTime * 5);
        // In the last second both eases run each step, and the stronger pull (×15) back to
        // originalScale wins.
        if (timer > duration - 2f)
        {
            ringLight.DoPingPng = true;
            if (timer > duration - 1f)
                transform.localScale = Vector3.Lerp(transform.localScale, originalScale, Time.smoothDeltaTime * 15);
            if (timer > duration)
                enabled = false;
        }
    }


}
