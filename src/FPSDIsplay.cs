/*
 * Empty component with no behaviour in its Start or Update.
 */
using UnityEngine;

public class FPSDIsplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
