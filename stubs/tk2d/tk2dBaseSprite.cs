// Stand-in for the 2D Toolkit add-on's sprite base: headless, a sprite is a colour and a sprite id.
// Ids index one table of sprite names shared by every sprite; id 0 is the blank sprite "".
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	static List<string> spriteNames = new List<string>() { "" };

	public Color color = Color.white;
	public int spriteId;

	// The id of that name, added to the table when new.
	public int GetSpriteIdByName(string name)
	{
		return SpriteId(name);
	}

	public static int SpriteId(string name)
	{
		if (name == null)
			name = "";
		int id = spriteNames.IndexOf(name);
		if (id < 0)
		{
			spriteNames.Add(name);
			id = spriteNames.Count - 1;
		}
		return id;
	}

	// The name of a sprite id, null when no name has that id.
	public static string SpriteName(int id)
	{
		if (id < 0 || id >= spriteNames.Count)
			return null;
		return spriteNames[id];
	}

	// The name of this sprite's current sprite; setting it sets spriteId.
	public string spriteName
	{
		get { return SpriteName(spriteId); }
		set { spriteId = SpriteId(value); }
	}
}
