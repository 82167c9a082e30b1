/*
 * Tints an overlay sprite in the world light's colour, making it more opaque and more strongly
 * pulsing as energy falls.
 */
using UnityEngine;

public class ScreenDistortionEffect : MonoBehaviour
{
    Color color;
    tk2dSprite image;
    float trasnparencyVal;
    public Light worldLight;


    // Use this for initialization
    void Start()
    {
        image = gameObject.GetComponent<tk2dSprite>();
        trasnparencyVal = 0.0f;
    }

    void FixedUpdate()
    {
        // E.g. at energy 0.5 the ping-pong range is 0 to 0.55. Adding (1 − 0.5) × 0.8 = 0.4 gives
        // an alpha between 0.4 and 0.95.
        trasnparencyVal =
            Mathf.PingPong(Time.time, 1f - (GameStats.Energy - 0.05f));

        color = worldLight.color;
        color.a = trasnparencyVal + ((1 - GameStats.Energy) * 0.8f);
        color.a = Mathf.Clamp(color.a, 0, 1);

        image.color = Color.Lerp(image.color, color, Time.smoothDeltaTime * 7);

    }
}
