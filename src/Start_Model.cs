/*
 * Destroys its own object 20 seconds after it starts.
 */
using UnityEngine;

public class Start_Model : MonoBehaviour {
	
	void Start () 
	{
		Destroy(this.gameObject,20);
	}
}
