/*
 * Ring hazard that cycles its electricity on a five-second loop. For the first 2 seconds of each
 * cycle, the three lightning bolts are visible, the trigger collider is enabled and the sound
 * plays; for the rest of the cycle they are off. The first child spins about its up axis on every
 * physics step. Everything stops while the game is paused or the level has ended.
 */
using UnityEngine;

public class ElectricRing : MonoBehaviour 
{

	public LightningBolt one;
	public LightningBolt two;
	public LightningBolt three;
	
	private float timer;
	private Transform child;
	private float distFromRing;
	private bool ElectricityOn = true;
	
	// Use this for initialization
	void Start () 
	{
		child = transform.GetChild(0);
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
		// ElectricityOn starts true, so the bolts keep their scene state until the first
		// switch-off at 2 seconds.
		if(timer < 2)
		{
			if(!ElectricityOn)
			{
				TurnOnElecericity();
			}
		}
		else
		{
			if(ElectricityOn)
			{
				TurnOffElectricity();
			}
			// Resetting only after 5 seconds gives 3 seconds of off time before the next cycle.
			if(timer > 5)
				timer = 0;
			
			
		}
		child.Rotate(Vector3.up);
		
	}
	void TurnOffElectricity()
	{
			one.renderer.enabled = false;
			two.renderer.enabled = false;
			three.renderer.enabled = false;
			
			if(collider.enabled)
			{
				collider.enabled = false;
			}
			if(audio.isPlaying)
			{
				audio.Stop();
			}
			ElectricityOn = false;
	}
	
	void TurnOnElecericity()
	{
		// Sound follows the Options.Sound setting, while the visuals and collider switch on
		// regardless.
		if(Options.Sound)
			audio.Play();
		
        one.renderer.enabled = true;
        two.renderer.enabled = true;
        three.renderer.enabled = true;
			
		if(!collider.enabled)
		{
			collider.enabled = true;
		}
		
		ElectricityOn = true;
	}
}
