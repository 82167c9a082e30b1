using UnityEngine;

/// <summary>
/// Cycles this light's colour through Colors, moving to the next entry every changeRate seconds and
/// wrapping at the end.
/// </summary>
public class WorldLights : MonoBehaviour
{

    public Color[] Colors;
    public int changeRate;
    private float timer;
    private int index;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer > changeRate)
        {
            index += 1;
            // Colors needs at least one entry for the modulo and the index.
            index %= Colors.Length;
            timer = 0;
        }

        light.color = Color.Lerp(light.color, Colors[index], Time.smoothDeltaTime * .2f);

    }
}
