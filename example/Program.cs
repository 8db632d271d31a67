// The start: does the host's part for the game's scripts on the engine stand-in. It loads scene 0, then reads a
// player's input as commands, one a line: scene N, click X Y (fractions of the screen from the top left),
// tilt X, touch, wait S, enter NAME, exit NAME, show, show NAME.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Use();
Host.Load(0);
Host.Frame();
for (string line; (line = Console.ReadLine()) != null;)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		switch (word.FirstOrDefault())
		{
			case null: break;
			case "scene": Host.Load(int.Parse(word[1])); Host.Frame(); break;
			case "click": Host.Click(Screen.width * float.Parse(word[1]), Screen.height * float.Parse(word[2])); break;
			case "tilt": Input.acceleration.x = float.Parse(word[1]); break;
			case "touch": Host.Touch(); break;
			case "wait": Host.Wait(float.Parse(word[1])); break;
			case "enter": Host.Enter(string.Join(' ', word.Skip(1))); break;
			case "exit": Host.Exit(string.Join(' ', word.Skip(1))); break;
			case "show": if (word.Length > 1) ShowObject(string.Join(' ', word.Skip(1))); else Show(); break;
			default: throw new FormatException("unknown command");
		}
	}
	catch (Exception e)
	{
		Console.WriteLine($"error: {line}: {e.Message}");
	}
}

static void Show()
{
	Console.WriteLine($"scene {Host.scene} {Host.names[Host.scene]}");
	foreach ((string kind, string what, Rect rect) in GUI.drawn)
		Console.WriteLine($"  {kind} {what} at {rect.x / Screen.width:0.00} {rect.y / Screen.height:0.00} size {rect.width / Screen.width:0.00} {rect.height / Screen.height:0.00}");
	Console.WriteLine("  prefs " + string.Join(" ", PlayerPrefs.saved.Select(p => $"{p.Key}={p.Value}")));
	GameObject player = GameObject.Find("Player");
	if (player)
		Console.WriteLine($"  player at {player.transform.position}");
}

static void ShowObject(string name)
{
	GameObject thing = GameObject.Find(name);
	if (thing == null)
		throw new ArgumentException($"no object {name} in this scene");
	Console.WriteLine($"  {thing.name} at {thing.transform.position} turned {thing.transform.eulerAngles}");
}
