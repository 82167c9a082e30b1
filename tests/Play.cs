// Test helper: starts the game through the host as the program does, each test with fresh saved
// data and a fixed random seed, and runs the host's input commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// Boots to the main menu with the given saved keys (name, value pairs).
	public static void Boot(params object[] saved)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
		PlayerPrefs.DeleteAll();
		for (int i = 0; i < saved.Length; i += 2)
		{
			if (saved[i + 1] is float) PlayerPrefs.SetFloat((string)saved[i], (float)saved[i + 1]);
			else PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
		}
		UnityEngine.Random.seed = 1;
		Input.acceleration = Vector3.zero;
		Input.Release();
		Program.Boot();
		Run("wait 0.5");
	}

	// Runs the commands; returns what they printed.
	public static List<string> Run(params string[] commands)
	{
		List<string> output = new List<string>();
		foreach (string command in commands) output.AddRange(Program.Execute(command));
		return output;
	}

	public static List<string> Screen { get { return Program.Show(); } }

	public static bool Shows(string line) { return Screen.Contains(line); }

	// Runs the commands and returns what the game printed meanwhile.
	public static string Printed(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { Play.Run(commands); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	// A proxy on 127.0.0.1: answering 200 to everything, silent (never answering), or (offline) a
	// closed port.
	public static string Proxy(bool online, bool silent = false)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
		if (!online) { listener.Stop(); return url; }
		Task.Run(() =>
		{
			while (true)
				using (TcpClient client = listener.AcceptTcpClient())
				{
					StreamReader request = new StreamReader(client.GetStream());
					while (!string.IsNullOrEmpty(request.ReadLine())) { }
					if (silent) { request.ReadToEnd(); continue; }
					byte[] page = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
					client.GetStream().Write(page, 0, page.Length);
				}
		});
		return url;
	}
}
