// Level 1: the menus (being written). HELPER: before anything else, read /work/HELPER_RULES.md: binding rules (no commits, build lock, tests, what you may edit, report).
using UnityEngine;

public static partial class Levels
{
	static void Menus()
	{
	}

	// The options menu prefab, used by level 1 and, in the game, by the pause menu.
	static GameObject OptionsMenu()
	{
		return Prefab("OpitionsMenu");
	}

	// The help menu prefab: the help screen of the options, and the in-game tutorial of level 2.
	static GameObject HelpMenu()
	{
		return Prefab("HelpMenu");
	}
}
