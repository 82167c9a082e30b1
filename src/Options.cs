/*
 * Holds the sound, music, sensitivity and invert settings as statics, saved to PlayerPrefs as a
 * float or as 1/0 ints. Both ReadOptions and WriteOptions finish by playing or stopping the
 * AudioSource on the object tagged "MusicSound", so that object must be in the scene.
 */
using UnityEngine;

public class Options : MonoBehaviour
{
	public static bool Sound, Music ;
	public static float Sensitivity;
	public static bool invert;
		
	// Use this for initialization
	void Start()
	{
		ReadOptions();
	}

	public static void WriteOptions()
	{
		PlayerPrefs.SetFloat("Sensitivity", Sensitivity);
		PlayerPrefs.SetInt("Sound", Sound ? 1 : 0);
		PlayerPrefs.SetInt("Music", Music ? 1 : 0);
		PlayerPrefs.SetInt("Invert", invert ? 1 : 0);

		if (Options.Music) 
		{
			// Play is called only when the source is stopped, so writing options does not restart
			// a track that is already playing.
			GameObject bgMusic = GameObject.FindGameObjectWithTag("MusicSound");
			
			if(!bgMusic.GetComponent<AudioSource>().isPlaying)
			{
				bgMusic.GetComponent<AudioSource>().Play();
			}
		}
		
		else if(!Options.Music)
		{
			GameObject.FindGameObjectWithTag("MusicSound").GetComponent<AudioSource>().Stop();
		}
	}
		
	
	public static void ReadOptions()
	{
		// Missing keys fall back to sensitivity 2, with sound, music and invert all on.
		if(PlayerPrefs.HasKey("Sensitivity"))		
			Sensitivity = PlayerPrefs.GetFloat("Sensitivity");
		
		else 		
			Sensitivity = 2;

		if(PlayerPrefs.HasKey("Sound"))				
		{
			// A stored value other than 0 or 1 leaves the static as it was.
			if(PlayerPrefs.GetInt("Sound") == 1)		
				Sound = true;						
		
			if(PlayerPrefs.GetInt("Sound") == 0)
				Sound = false;					
		}	
		
		else 
		{
			Sound = true;
		}

		if(PlayerPrefs.HasKey("Music"))				
		{		
			if(PlayerPrefs.GetInt("Music") == 1)		
				Music = true;	
						
			if(PlayerPrefs.GetInt("Music") == 0)
				Music = false;					
		}	
		
		else 
		{
			Music = true;
		}
		
		if(PlayerPrefs.HasKey("Invert"))				
		{
			if(PlayerPrefs.GetInt("Invert") == 1)		
				invert = true;						
			
			if(PlayerPrefs.GetInt("Invert") == 0)
				invert = false;					
		}	
		
		else 
		{
			invert = true;
		}

		if (Options.Music) 
		{
			GameObject bgMusic = GameObject.FindGameObjectWithTag("MusicSound");

				if(!bgMusic.GetComponent<AudioSource>().isPlaying)
				{
					bgMusic.GetComponent<AudioSource>().Play();
				}
		}
		
		else
		{
			GameObject.FindGameObjectWithTag("MusicSound").GetComponent<AudioSource>().Stop();
		}
	
	}
	
}
