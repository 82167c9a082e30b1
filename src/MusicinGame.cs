/*
 * Plays the music clips one after another while music is enabled, starting the next clip whenever
 * the audio source falls silent.
 */
using UnityEngine;

public class MusicinGame : MonoBehaviour 
{
	public AudioClip[] music;
	private int index;
	// Use this for initialization
	void Start () 
	{
		index = 0;
	}
	
	void FixedUpdate()
	{   
		if(Options.Music == true)
		{
			if(!audio.isPlaying)
			{
				audio.clip = music[index];
				audio.Play();
				index++;
				// Wraps after three clips, so only music[0] to music[2] are ever played.
				index = index % 3;
			}
		}
	}
	
}
