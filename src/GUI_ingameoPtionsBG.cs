/*
 * Fades this sprite to opaque white while the static show flag is set and to transparent
 * otherwise. Start clears the flag.
 */
using UnityEngine;

public class GUI_ingameoPtionsBG : MonoBehaviour
{

    public static bool show;
    tk2dSprite sprite;

    void Start()
    {
        GUI_ingameoPtionsBG.show = false;
        sprite = gameObject.GetComponent<tk2dSprite>();
    }

    void Update()
    {

        if (show)
            sprite.color = Color.Lerp(sprite.color, Color.white, Time.smoothDeltaTime * 5f);
        else
            sprite.color = Color.Lerp(sprite.color, new Color(1, 1, 1, 0), Time.smoothDeltaTime * 5f);

    }
}
