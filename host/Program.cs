// The host example: does Unity's part for the game and no more. It creates the scene's one object, which
// carries AppLoader, runs the frame loop at 60 frames a second and reads typed commands on stdin:
//   tap <path>  type <path> <text>  back  wait <seconds>  screen  quit
// Paths are object names from the screen view, e.g. "MenuPanel/m_BtnPlay". The game's log goes to the console.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SydaTia.Game;
using UnityEngine;

string root = AppContext.BaseDirectory;
while (!File.Exists(Path.Combine(root, "Game.csproj")))
{
	root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
}
EngineLoop.dataFolder = Path.Combine(root, "Assets");
EngineLoop.persistentDataPath = Path.Combine(Path.GetTempPath(), "wordgame-host-save");
Directory.CreateDirectory(EngineLoop.persistentDataPath);
Console.WriteLine("Saves in " + EngineLoop.persistentDataPath + " (delete it to start as a new player)");

bool quit = false;
new GameObject("AppLoader").AddComponent<AppLoader>();

Thread reader = new Thread(() =>
{
	string line;
	while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
	{
		string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0)
		{
			continue;
		}
		switch (parts[0])
		{
			case "tap" when parts.Length > 1:
				EngineLoop.Post(() => Console.WriteLine(ScreenView.Tap(parts[1]) ? "tapped " + parts[1] : "not found: " + parts[1]));
				break;
			case "type" when parts.Length > 1:
				string text = parts.Length > 2 ? parts[2] : "";
				EngineLoop.Post(() => Console.WriteLine(ScreenView.Type(parts[1], text) ? "typed" : "no input field: " + parts[1]));
				break;
			case "back":
				EngineLoop.Post(() => Input.PressKey(KeyCode.Escape));
				break;
			case "wait" when parts.Length > 1 && float.TryParse(parts[1], out float seconds):
				Thread.Sleep(TimeSpan.FromSeconds(seconds));
				break;
			case "screen":
				EngineLoop.Post(() => Console.Write(ScreenView.Dump()));
				break;
			default:
				Console.WriteLine("commands: tap <path> | type <path> <text> | back | wait <seconds> | screen | quit");
				break;
		}
	}
	EngineLoop.Post(() => quit = true);
});
reader.IsBackground = true;
reader.Start();

const double frameTime = 1.0 / 60.0;
Stopwatch clock = Stopwatch.StartNew();
double last = 0;
while (!quit && !EngineLoop.quitRequested)
{
	double now = clock.Elapsed.TotalSeconds;
	EngineLoop.Frame((float)(now - last));
	last = now;
	double rest = frameTime - (clock.Elapsed.TotalSeconds - now);
	if (rest > 0)
	{
		Thread.Sleep(TimeSpan.FromSeconds(rest));
	}
}
EngineLoop.Quit();
