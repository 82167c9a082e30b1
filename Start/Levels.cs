// The host's part: builds, in code, the objects that each level's scripts need, with the
// inspector fields they read set (the engine would load them from scene and prefab files). Art is
// blank: empty sprites, clips with a length and no sound. Objects are found and tapped by name.
using UnityEngine;

public static partial class Levels
{
	public static void Register()
	{
		Application.RegisterLevel(0, Boot);
		Application.RegisterLevel(1, Menus);
		Application.RegisterLevel(2, Game);
	}

	static void Boot()
	{
		Make("Boot").AddComponent<LoadGame>();
	}

	// An object under parent (at the root when null), at a local position.
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A prefab: never part of the scene, only instantiated.
	static GameObject Prefab(string name)
	{
		GameObject go = Make(name);
		go.prefab = true;
		return go;
	}

	static tk2dTextMesh Text(GameObject parent, string name, string text)
	{
		tk2dTextMesh mesh = Make(name, parent).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	static tk2dSprite Sprite(GameObject parent, string name, string spriteName)
	{
		tk2dSprite sprite = Make(name, parent).AddComponent<tk2dSprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A button with its blank sprite; its target and message are set here or by its menu's script.
	static tk2dButton Button(GameObject parent, string name, GameObject target = null, string message = "")
	{
		tk2dButton button = Sprite(parent, name, name).gameObject.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return button;
	}

	static AudioClip Clip(string name, float length = 1)
	{
		return new AudioClip(name, length);
	}

	// The GUI camera of levels 1 and 2, tagged GUICam.
	static GameObject GuiCam()
	{
		GameObject cam = Make("GUICam");
		cam.tag = "GUICam";
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		return cam;
	}

	// The store's upgradable items, one helper for the store and the game: the price of each
	// upgrade level (the last one is full) and its lifetime, in seconds, or in energy units for
	// the charger.
	static Item MakeItem(GameObject parent, EffectsManager.Effects tag)
	{
		Item item = Make(tag.ToString(), parent).AddComponent<Item>();
		item.internalTag = tag;
		item.Prices = new int[] { 500, 1000, 2000, 4000 };
		item.LifeTimes = tag == EffectsManager.Effects.Charger ? new int[] { 25, 50, 75, 100 } : new int[] { 10, 15, 20, 25 };
		return item;
	}
}
