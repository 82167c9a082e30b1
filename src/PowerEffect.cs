/*
 * Plays this object's tk2d animation on start and destroys the object when the clip completes.
 */
using UnityEngine;

public class PowerEffect : MonoBehaviour {

    tk2dAnimatedSprite ani;
	// Use this for initialization
	void Start () {
        ani = GetComponent<tk2dAnimatedSprite>();
        ani.animationCompleteDelegate = HitCompleteDelegate;
        ani.Play();
	}
	
	void Update () {
	
	}

    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        Destroy(gameObject);
    }


}
