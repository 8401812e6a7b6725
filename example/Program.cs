/*
 * Turns typed commands, one per line, into input and frames for Engine. `click`, `type` and
 * `press` set what the next frame sees. `wait` runs frames for that many seconds, `hold` does the
 * same with the Horizontal axis at -1 or 1, and `look` only lists the objects. After each command
 * the GUI's text lines are printed, but only when they differ from the last print.
 */
using System;
using System.Globalization;
using UnityEngine;

// Plays the game by typed commands, one a line; see the README.
Scenes.Register();
Engine.Load("MainMenu");
Engine.Frame();
string shown = null;
Show();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "";
	// The rest of the trimmed line after the command, so "click Main Menu" clicks the button named
	// "Main Menu", inner spaces kept.
	string argument = line.Trim().Substring(command.Length).Trim();
	float seconds = 0;
	bool timed = (command == "wait" && words.Length == 2 && Number(words[1], out seconds))
		|| (command == "hold" && words.Length == 3 && (words[1] == "left" || words[1] == "right") && Number(words[2], out seconds));
	if (command == "look")
	{
		foreach (GameObject o in Engine.objects)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.0} {3:0.0}", o.name, o.tag, o.transform.position.x, o.transform.position.y));
		continue;
	}
	if (command == "click")
		Engine.click = argument;
	else if (command == "type")
		Engine.typed = argument;
	else if (command == "press")
		Engine.keys.Add(argument.ToLowerInvariant());
	else if (!timed)
	{
		Console.WriteLine("unknown command: " + line);
		continue;
	}
	if (command == "hold")
		Engine.horizontal = words[1] == "left" ? -1 : 1;
	// The command's frames; where they end by loading a scene, frames until that scene has drawn.
	bool loaded = false;
	// At least one frame; with the step of 0.02, "wait 1" runs 50 frames, and "wait 0" or any
	// command without seconds runs one.
	for (int frame = 0; frame < Math.Max(1, Math.Round(seconds / Engine.step)); frame++)
		loaded = Engine.Frame();
	Engine.horizontal = 0;
	while (loaded)
		loaded = Engine.Frame();
	Show();
}

static bool Number(string text, out float seconds) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0;

void Show()
{
	string lines = string.Join(Environment.NewLine, Engine.gui);
	if (lines != shown)
		Console.WriteLine(lines);
	shown = lines;
}
