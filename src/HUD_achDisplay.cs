/*
 * Shows a notification banner. ShowNotification stores the text and kind in statics and raises the
 * display flag. While that flag holds, FixedUpdate restarts the show coroutine each step, and show
 * blinks the line, grows the banner, reveals the text and finally sets hide. Hiding fades and
 * shrinks the banner until its width drops under 0.3, and then Reset returns it to zero width with
 * no visible characters.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/*
 * 	MOST IMPORTANT !!! -> the background texture need to be 1024 * 1024;
 * 
 * doesnt need any variables. just have ShowNotification coroutine called when the game needs to show something
 */


public class HUD_achDisplay : MonoBehaviour 
{
	static bool DisplayAchievment ;

public tk2dSprite line;
public tk2dTextMesh text;
	
tk2dSprite sprite;
Color transparent;
bool blinkLine  ;

static string Title;
float textUpdateRate ;
float timer;

bool hide;
static bool reset;
static bool PlaySound;

public GameObject badge;

public static HUD_achDisplay instance;
enum Type
{
	 Ach,
	 Dist,
	 Score,
}

static Type type ;

private void Awake() {
	instance = this;
}

void Start () 
{
	PlaySound= false;
	Reset();

}

	void Reset()
	{
		textUpdateRate = 0.025f;

		badge.active = false;
		sprite = gameObject.GetComponent<tk2dSprite>();
		transparent = new Color(255,255,255,0);
		sprite.color = 	transparent;
		line.color = 	transparent;
		
		transform.localScale = new Vector3(0,1,1);
		
		text.maxChars = 0;
		text.Commit();
		
		blinkLine = true;
		hide = false;
		reset = false;
	}

void FixedUpdate () 
{
	if (PlaySound )
		{
			if (Options.Sound)
			{	audio.Play();}
			PlaySound = false;
		}

	if (reset )
		Reset();

	if (hide)
	{	
		StopCoroutine("show");
		if (text.text != string.Empty)
		{
			text.text = string.Empty;
			text.Commit();
		}
		
		sprite.color = Color.Lerp(sprite.color,transparent,Time.smoothDeltaTime*4);
		transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x ,0,Time.smoothDeltaTime*4),1,1);
		
		if (transform.localScale.x < 0.3f)
			Reset();
	}
	else
		if(DisplayAchievment )
			StartCoroutine("show");
				
}

public IEnumerator ShowNotification(string txt ,string TYPE)
{
	yield return new WaitForSeconds(0);
	// If a banner is already up, this waits five seconds before replacing the shared Title and
	// type; an unknown TYPE leaves type unchanged.
	if (DisplayAchievment)
		yield return new WaitForSeconds(5);
		
		
		switch (TYPE)
		{
			case "Ach" :
					type = Type.Ach;
					break;
			case "Dist" :
					type = Type.Dist;
					break;
			case "Score" :
					type = Type.Score;
					break;
		}
		
		PlaySound = true;
		
	DisplayAchievment = true;
							
	// Texts over 15 characters are split into two lines at the last space within the first 15; for
	// "Reached the far end" that space is at index 11, giving "Reached the" and "far end".
	if (txt.Length > 15 )
	{

		string topText = string.Empty;
		for (int i = 0; i < 15 ; i++)
		{
			topText += txt[i];
		}
		int index = topText.LastIndexOf(' ');
		if (index < 0)
			Title = txt;
		else
		{
			topText = txt.Substring(0,index);
			string bottomText = txt.Substring(index+1);

			Title = topText + "\n" + bottomText;
		}

	}
	else
		Title = txt;
		
		// The reset flag makes the next FixedUpdate call Reset, clearing the previous banner
		// before show runs.
		reset = true;
}

IEnumerator show ()
{
	switch (type)
		{
			case Type.Ach :
					if (!badge.active)
					 badge.active = true;
					break;
			case Type.Score :
					if ( badge.active)
					 badge.active = false;
					break;
			case Type.Dist :
					if ( badge.active)
					 badge.active = false;
					break;
		}
	
	if (blinkLine)
		line.color = new Color(255,255,255,Mathf.PingPong(Time.time*10,1));
	
	yield return new WaitForSeconds(1);
	blinkLine = false;
	line.color = transparent;
	sprite.color = Color.Lerp(sprite.color,Color.white,Time.smoothDeltaTime*10);

	transform.localScale = new Vector3(Mathf.Lerp(sprite.transform.localScale.x ,1,Time.smoothDeltaTime*3),1,1);

	// From here each run of show reveals at most one more character, and only when timer has
	// passed textUpdateRate.
	yield return new WaitForSeconds(1.5f);			

						text.text = Title;
						timer += Time.deltaTime;

				if (timer > textUpdateRate)
				{ 
											
					if (text.maxChars < Title.Length)
					{
							text.maxChars ++;
							text.Commit();
					}
					timer = 0;
				}						
	yield return new WaitForSeconds(2);

	StopCoroutine("show");

	DisplayAchievment = false;
	// Setting hide makes FixedUpdate stop show and start the fade-out.
	hide = true; 

}
}
