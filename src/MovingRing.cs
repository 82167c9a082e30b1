/*
 * Applies axis as Euler angles in world space on each physics step, skipping steps while the game
 * is paused.
 */
using UnityEngine;

public class MovingRing : MonoBehaviour {

	public Vector3 axis;
	
	public Collider col1;
	public Collider col2;

	void FixedUpdate()
	{
		if(GameMind.PauseGame)
			{
				return;
			}
		transform.Rotate(axis, Space.World);
	}
}
