/*
 * A collectible energy piece driven by a small state machine that runs on each physics step. It
 * starts Alive, bobbing and spinning. It moves to Dying when the ring comes close, to Magnet when
 * the magnet effect pulls it in, or to Repulse when the repulsive effect pushes it away. Dying
 * flies its parts toward the HUD anchors published by CameraFollow. Both Dying and Repulse end in
 * Kill, which credits one unit to GameStats and destroys the object.
 */
using System.Collections;
using UnityEngine;

public class EnergyUnit : MonoBehaviour
{
    private enum State { Dying, Repulse, Magnet, Alive };

    State state = State.Alive;

    public Transform Bolt;
    public Transform Circle;
    /// <summary>
    /// Squared distance to the ring, so the thresholds are squared: dist &lt; 2 means closer than
    /// about 1.41 units, and dist &lt; 35 means closer than about 5.9.
    /// </summary>
    private float dist;
    private float offsetRange;
    /// <summary>
    /// Shared by every unit; each Start resets it to 2.3.
    /// </summary>
    public static float HazzRange;
    private float hazzFactor;
    private Vector3 pos;
    private float delay;
    private Transform thisTransform;




    private bool goBack;
    private bool killed;
    private float timer;

    void Start()
    {
        thisTransform = transform;
        // Takes the parent's name, which must parse as an integer. For example, a parent named "3"
        // gives a 0.3 s delay before bobbing starts, which staggers neighbouring units.
        thisTransform.name = thisTransform.parent.name;
        delay = int.Parse(transform.name) * 0.1f;
        HazzRange = 2.3f;
        // Half the bob range, so the offset in Alive swings from -1.15 to +1.15 around zero.
        offsetRange = HazzRange / 2;
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        // The home position after x is centred at 0; Repulse eases back to it.
        pos = transform.position;
    }

    IEnumerator Kill(float t)
    {
        yield return new WaitForSeconds(t);
        GameStats.collectedEnergyUnit(1);
        Destroy(gameObject);
    }

    private void Dying()
    {
        thisTransform.LookAt(Camera.main.transform);

        // With energy full, the circle flies to the score anchor; otherwise the bolt flies to the
        // bolt anchor. In both cases the other part shrinks quickly.
        if (GameStats.Energy >= GameStats.FullEnergy)
        {
            Circle.position = Vector3.Lerp(Circle.position, CameraFollow.scoreTarget, Time.smoothDeltaTime * 5);
            Circle.localScale = Vector3.Lerp(Circle.localScale, Vector3.zero, Time.smoothDeltaTime * 2);
            Bolt.localScale = Vector3.Lerp(Bolt.localScale, Vector3.zero, Time.deltaTime * 10);

        }
        else
        {

            Bolt.position = Vector3.Lerp(Bolt.position, CameraFollow.boltTarget, Time.smoothDeltaTime * 5);
            Bolt.localScale = Vector3.Lerp(Bolt.localScale, Vector3.zero, Time.smoothDeltaTime * 2);
            Circle.localScale = Vector3.Lerp(Circle.localScale, Vector3.zero, Time.deltaTime * 10);
        }

        // Dying runs on every step, so this flag keeps Kill from being scheduled more than once.
        if (!killed)
        {
            killed = true;
            StartCoroutine(Kill(0.2f));
        }
    }

    private void Magnet()
    {

        // The pull toward the ring is faster (rate 12 instead of 5) while the super effect is
        // active.
        if (SuperEffect.isActive)
        {
            thisTransform.position += transform.up * Time.smoothDeltaTime;
            thisTransform.position = Vector3.Lerp(thisTransform.position, RingMovement.GetTransform().position, Time.smoothDeltaTime * 12);
        }
        else
        {
            thisTransform.position += transform.up * Time.smoothDeltaTime;
            thisTransform.position = Vector3.Lerp(thisTransform.position, RingMovement.GetTransform().position, Time.smoothDeltaTime * 5);


        }

        if (dist < 3)
        {
            state = State.Dying;
            AudioManager.soundToPlay = AudioManager.PlaySound.EnergyUnit;


        }
    }

    private void Repulse()
    {
        if (dist < 5 && !goBack)
        {
            thisTransform.Translate(Vector3.up * Time.deltaTime * 4, Space.Self);
        }

        // Beyond a squared distance of 7 (about 2.65 units), the unit is scheduled for Kill in one
        // second and eases back home in the meantime. Setting goBack stops both checks above from
        // running again.
        if (dist > 7 && !goBack)
        {
            goBack = true;
            StartCoroutine(Kill(1));
        }

        if (goBack)
        {
            thisTransform.position = Vector3.Lerp(thisTransform.position, pos, Time.smoothDeltaTime * 5);
        }

    }

    private void Alive()
    {
        if (dist < 2)
        {
            // Leaves an already pending sound in place instead of overwriting it.
            if (AudioManager.soundToPlay == AudioManager.PlaySound.None)
            {
                AudioManager.soundToPlay = AudioManager.PlaySound.EnergyUnit;
            }
            state = State.Dying;
            thisTransform.localScale *= 1.35f;

        }

        timer += Time.deltaTime;

        if (timer > delay)
        {
            thisTransform.Translate(Vector3.up * 0.01f * (Mathf.PingPong(Time.time * 2, HazzRange) - offsetRange), Space.Self);
            thisTransform.Rotate(Vector3.up * 3, Space.Self);
        }
        // These checks run after the pickup check and can override its Dying. For example, with
        // the magnet on and dist at 1.5, the state ends as Magnet, and Magnet's own dist < 3 test
        // turns it back to Dying on the next step.
        if (MagnetEffect.isMagneticActive)
        {
            if (dist < 35)
            {
                state = State.Magnet;
            }

        }
        if (RepulsiveEffect.isRepulsiveActive)
        {
            if (dist < 6)
            {
                state = State.Repulse;
            }

        }

    }

    void FixedUpdate()
    {
        if (GameMind.PauseGame)
        {
            return;
        }
        // Computed once per step, before dispatch, so every state reads the same value.
        dist = (thisTransform.position - RingMovement.GetTransform().position).sqrMagnitude;

        switch (state)
        {
            case State.Alive:
                Alive();
                break;
            case State.Magnet:
                Magnet();
                break;
            case State.Repulse:
                Repulse();
                break;
            case State.Dying:
                Dying();
                break;
        }

    }


}
