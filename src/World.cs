/*
 * Background that stays 50 units behind the main camera along its own forward direction and slowly
 * turns toward the ring's rotation. Its texture scrolls horizontally against
 * RingMovement.worldSpeed. All of this halts while the game is paused.
 */
using UnityEngine;

public class World : MonoBehaviour 
{
	public Transform ring;
	public Renderer mat;
	private float speed;
	private Transform thisTransform;
	
	// Use this for initialization
	void Start () 
	{
		thisTransform = transform;
	}
	
	void DoColors()
	{
	}
	
	void FixedUpdate () 
	{
		if(GameMind.PauseGame)
			return;
		
		thisTransform.position = Camera.main.transform.position - transform.forward * 50;
		
		//Update Rotation
		thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,ring.rotation,Time.smoothDeltaTime * 0.05f);
		
			// For example, a worldSpeed of 10 shifts the texture offset by -0.001 on each physics
			// step.
			mat.material.mainTextureOffset += new Vector2(-RingMovement.worldSpeed,0) * 0.0001f;
	}
}
