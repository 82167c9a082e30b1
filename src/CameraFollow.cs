/*
 * Publishes the bolt and score anchor positions in static fields, which EnergyUnit uses as
 * destinations for collected pieces. After a half-second start delay, it smoothly moves and turns
 * the camera toward target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform BoltTarget;
    public Transform ScoreTarget;
    public Transform Player;
    public Transform target;
    public Vector3 vel;
    public float SmoothTime;

    private float timer;
    public static Vector3 boltTarget;
    public static Vector3 scoreTarget;

    void Start()
    {
    }

    void FixedUpdate()
    {
        if (GameMind.PauseGame)
        {
            return;
        }
        if (BoltTarget)
        {
            boltTarget = BoltTarget.position;
        }

        if (ScoreTarget)
        {
            scoreTarget = ScoreTarget.position;
        }

        // The timer stops growing at 0.5 and counts only unpaused steps, so the delay applies
        // once.
        if (timer < 0.5f)
        {
            timer += Time.smoothDeltaTime;
        }

        if (timer > 0.5)
        {
            // vel must persist between calls because SmoothDamp updates it on each step.
            transform.position = Vector3.SmoothDamp(transform.position, target.position, ref vel, SmoothTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, SmoothTime);
        }
    }

}
