/*
 * One-shot pickup animation that turns to face the main camera every physics step and destroys its
 * object when the clip completes.
 */
using UnityEngine;

public class PowerUpCollectEfffect : MonoBehaviour {

    tk2dAnimatedSprite anim;

	// Use this for initialization
	void Start () {
        anim = GetComponent<tk2dAnimatedSprite>();
        anim.animationCompleteDelegate = HitCompleteDelegate;
	}

    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        Destroy(gameObject);
    }

    void FixedUpdate()
    {
        transform.LookAt(Camera.main.transform);
    }
}
