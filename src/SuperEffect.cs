/*
 * Timed super-ring mode. OnEnable starts auto-movement, shows motion blur and turns on the shield
 * for two seconds longer than the effect. FixedUpdate fades the blur in, shakes the camera and
 * eases speed toward targetSpeed. In the last three seconds it fades the blur out and slows the
 * ring toward 2.
 */
using UnityEngine;

public class SuperEffect : MonoBehaviour
{
    public Item superItem;
    public SheildEffect shieldEffect;
    public tk2dSprite motionBlur;
    public RingMovement ring;
    public float targetSpeed;

    private Color BlurColor;

    public float duration = 0;
    float timer;

    public static bool isActive;
    Camera mainCamera;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        isActive = true;
        superItem.Initialize();
        mainCamera = Camera.main;
        ring.autoMove = true;
        motionBlur.gameObject.active = true;
        BlurColor = motionBlur.color;
        duration = superItem.currentLifeTime;
        // E.g. with duration 10, the camera shakes until 7 s, the ring slows until 10 s, and the
        // shield stays up until 12 s.
        shieldEffect.customDuration = duration + 2;
        shieldEffect.enabled = true;
    }

    void FixedUpdate()
    {
        if (GameMind.PauseGame)
            return;
        timer += Time.deltaTime;
        if (timer < 2)
        {
            BlurColor.a = Mathf.Lerp(BlurColor.a, 1, Time.smoothDeltaTime);
            motionBlur.color = BlurColor;
        }
        if (timer > duration - 3f)
        {
            // Lerp clamps its factor to 1, so once timer exceeds 1 this sets the alpha straight to
            // 0.
            BlurColor.a = Mathf.Lerp(BlurColor.a, 0, timer);
            motionBlur.color = BlurColor;
            ring.speed = Mathf.Lerp(ring.speed, 2f, Time.smoothDeltaTime * 3f);
        }

        else
        {
            mainCamera.transform.Translate((Vector3.up + Vector3.left) * Random.Range(-1.3f, 1.3f) * Time.smoothDeltaTime);
            ring.speed = Mathf.Lerp(ring.speed, targetSpeed, Time.smoothDeltaTime * 3f);
        }


        if (timer > duration)
            enabled = false;

    }


    void OnDisable()
    {
        isActive = false;

        duration = superItem.currentLifeTime;
        motionBlur.color = new Color(255, 255, 255, 0);
        motionBlur.gameObject.active = false;
        ring.autoMove = false;
        // The timer is reset here rather than in OnEnable, so each activation starts from zero.
        timer = 0;
    }




}
