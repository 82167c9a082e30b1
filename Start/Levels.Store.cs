// Level 1: the store screen (being written).
using UnityEngine;

public static partial class Levels
{
	static GameObject StoreMenu()
	{
		return Prefab("StoreMenu");
	}
}
