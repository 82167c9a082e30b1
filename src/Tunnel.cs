/*
 * Turns both assigned colliders into triggers and spins the tunnel one degree per physics step
 * about its local up axis.
 */
using UnityEngine;

public class Tunnel : MonoBehaviour {
	public Collider one;
	public Collider two;
	// Use this for initialization
	void Start () 
	{
		one.isTrigger = true;
		two.isTrigger = true;
	
	}
	
	void FixedUpdate()
	{
		transform.Rotate(Vector2.up,Space.Self);
	}
}
