/*
 * Sets the ring's speed to 10 and disables itself at once, acting as a one-shot trigger.
 */
using UnityEngine;

public class SpeedEffect : MonoBehaviour
{

    RingMovement ring;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        ring = gameObject.GetComponent<RingMovement>();
        ring.speed = 10;
        enabled = false;
    }





}
