/*
 * Timed repulsion power-up whose length is the inspector duration. Enabling it shows the field and
 * sets the static flag, and both are undone when the timer passes duration.
 */
using UnityEngine;

public class RepulsiveEffect : MonoBehaviour
{

    public static bool isRepulsiveActive;
    public GameObject repulsionField;
    public float duration;
    private float timer;

    void Start()
    {

    }

    void OnEnable()
    {
        repulsionField.active= true;
        RepulsiveEffect.isRepulsiveActive = true;
        timer = 0;

    }

    void OnDisable()
    {
        RepulsiveEffect.isRepulsiveActive = false;
        repulsionField.active = false;
        timer = 0;
    }

    void FixedUpdate()
    {

        if (GameMind.PauseGame)
            return;

        timer += Time.deltaTime;
        if (timer > duration)
            enabled = false;
    }


}
