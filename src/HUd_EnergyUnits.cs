using UnityEngine;

public class HUd_EnergyUnits : MonoBehaviour
{



	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
