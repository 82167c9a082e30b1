/*
 * Scrolls the material texture downward every physics step for a flowing look. While fade is set,
 * it also pulses the colour's alpha between 0 and 0.7.
 */
using UnityEngine;

public class SheildTexture : MonoBehaviour
{

    Vector2 offset;
    public Color C;
    public bool fade;
    // Use this for initialization
    void Start()
    {
        offset = renderer.material.mainTextureOffset;
        C = renderer.material.color;
        fade = false;
    }

    void fadeEffect()
    {
        C.a = Mathf.PingPong(Time.time, 0.7f);
        renderer.material.color = C;
    }

    void FixedUpdate()
    {
        offset.y -= 5 * Time.smoothDeltaTime;
        renderer.material.mainTextureOffset = offset;

        if (fade)
            fadeEffect();
            
    }
}
