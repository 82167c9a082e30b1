// The host's part, standing in for the engine's player: loads level 0, runs ticks of game time and
// reads one input command a line from standard input (see the README). When input ends or the game
// quits, it sends OnApplicationQuit and exits.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Boot();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			foreach (string shown in Execute(line)) Console.WriteLine(shown);
		}
		Application.Broadcast("OnApplicationQuit", null);
	}

	public static void Boot()
	{
		Levels.Register();
		Application.quitRequested = false;
		Application.LoadLevel(0);
		Application.Tick();
	}

	// Runs one command; returns the lines it prints.
	public static List<string> Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		List<string> output = new List<string>();
		if (words.Length == 0) return output;
		string arg = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		switch (words[0])
		{
			case "tap":
				tk2dButton button = null;
				foreach (tk2dButton b in UnityEngine.Object.FindObjectsOfType<tk2dButton>()) if (b.name == arg) button = b;
				if (button == null) output.Add("no button " + arg);
				else button.Press();
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				break;
			case "tilt":
				Input.acceleration = new Vector3(0, Number(words[1]), 0);
				return output;
			case "touch":
				Input.TouchAt(new Vector2(Number(words[1]), Number(words[2])));
				break;
			case "release":
				Input.Release();
				break;
			case "wait":
				for (float t = 0; t < Number(words[1]) - 1e-4f && !Application.quitRequested; t += Time.deltaTime) Application.Tick();
				return output;
			case "show":
				return Show();
			case "background":
				Application.Broadcast("OnApplicationFocus", false);
				Application.Broadcast("OnApplicationPause", true);
				break;
			default:
				output.Add("unknown command: " + line);
				return output;
		}
		Application.Tick();
		return output;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// The screen: the level, then every active text (as shown), sprite and button, one a line.
	public static List<string> Show()
	{
		List<string> lines = new List<string> { "level " + Application.loadedLevel };
		foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (b.renderer != null && !b.renderer.enabled) continue;
			if (b is tk2dTextMesh) lines.Add("text " + b.name + ": " + ((tk2dTextMesh)b).shownText);
			else if (b is tk2dBaseSprite) lines.Add("sprite " + b.name + ": " + ((tk2dBaseSprite)b).spriteName);
			else if (b is tk2dButton) lines.Add("button " + b.name);
		}
		return lines;
	}
}
