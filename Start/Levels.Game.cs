// Level 2: the game (being written).
using UnityEngine;

public static partial class Levels
{
	static void Game()
	{
	}
}
