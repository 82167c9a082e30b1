/*
 * Lightning hazard on a five-second cycle. The bolt, its collider and its sound stay off until 3
 * seconds and are on from 3 to 5 seconds, after which the timer restarts. The cycle stops while
 * the game is paused or the level has ended.
 */
using UnityEngine;

public class OnAirElectricity : MonoBehaviour 
{

	private LightningBolt electricity;
	
	private Transform parent;
	
	private Vector3 originalPos;
	
	private float timer;
	
	// Use this for initialization
	void Start () 
	{
		timer = 0;
		electricity = gameObject.GetComponent<LightningBolt>();
		if(collider)
		{
			collider.isTrigger = true;
		}
	}
	
	void FixedUpdate()
	{
		if(GameMind.PauseGame || GameMind.LevelEnded)
		{
			if(audio.isPlaying)
			{
				audio.Stop();
			}
			
			return;
		}
		timer+= Time.deltaTime;
		// At exactly 3 seconds neither branch runs, so the state stays as it is for that step.
		if(timer < 3)
		{
			if(electricity.renderer.enabled == true)
			{
				electricity.renderer.enabled = false;
				if(collider)
				{
					collider.enabled = false;
				}
				if(audio.isPlaying)
				{
					audio.Stop();
				}
			}
		}
		if(timer > 3)
		{
			if(electricity.renderer.enabled == false)
			{
				electricity.renderer.enabled = true;
				if(collider)
				{
					collider.enabled = true;
				}
				if(Options.Sound)
					audio.Play();
			}
			if(timer > 5)
				timer = 0;
				
		}
	}
}
