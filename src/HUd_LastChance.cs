/*
 * Shows one image per remaining last chance at start. Each time setLastChance is raised, it hides
 * the first still-active image in array order and then clears the flag.
 */
using UnityEngine;

public class HUd_LastChance : MonoBehaviour
{
	
public static bool setLastChance;

public tk2dBaseSprite[] Images ;

	// Use this for initialization
	void Start ()
	{
			for (int i = 0; i < GameStats.LastChance; i++)
			{
				if (Images[i])
				Images[i].gameObject.active = true;	
			}
					
	}
	
	
	// Update is called once per frame
	void FixedUpdate ()
	{
				if (setLastChance)
				{
							for (int i = 0; i < Images.Length; i++) 
							{
									if (Images[i] && Images[i].gameObject.active )
										{
										
										Images[i].gameObject.active = false;
										print( Images[i].gameObject.name);	
								
										break;
									}
			 
							}
							setLastChance = false;
				}
	}
}
