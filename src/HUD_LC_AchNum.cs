/*
 * Counts the displayed number up from 0 to AchievmentsManager.levelNumberOfAchs, one step every
 * 0.5 s, through a coroutine that restarts itself. For example, 3 is reached after 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class HUD_LC_AchNum : MonoBehaviour
{

    tk2dTextMesh txt;
    int num = 0;
    // Use this for initialization
    void Start()
    {

        txt = gameObject.GetComponent<tk2dTextMesh>();
        num = 0;
        StartCoroutine(show());
    }

    void Update()
    {
        if (AchievmentsManager.levelNumberOfAchs == 0)
            renderer.enabled = false;


        if (num < AchievmentsManager.levelNumberOfAchs)
        {
            // While counting, the scale pulses between 0.3 and 0.39: a ping-pong of 0 to 0.3, plus
            // 1, times 0.3.
            txt.scale = Vector3.one * 0.3f * (Mathf.PingPong(Time.time * 0.5f, 0.3f) + 1f);
            txt.Commit();
        }

    }

    IEnumerator show()
    {
        yield return new WaitForSeconds(0.5f);
        if (num < AchievmentsManager.levelNumberOfAchs)
        {
            num += 1;
            txt.text = num.ToString();
            txt.Commit();
            StartCoroutine(show());
        }
    }


}
