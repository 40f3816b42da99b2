// Stands in for the engine: creates the scene's one object with LauncherMain on it, then runs one
// frame per input line (a KeyCode name held down, or "enter N" / "click N" on tile N) and prints
// the highlighted tile, until Application.Quit is called or the input ends.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

Application.dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "Assets");
bool quit = false;
Application.quitting += () => quit = true;
GameObject scene = new GameObject("Launcher");
LauncherMain launcher = scene.AddComponent<LauncherMain>();
foreach (LaunchItem item in launcher.launchItems)
{
	RectTransform rect = item.gameObject.GetComponent<RectTransform>();
	Console.WriteLine($"{item.gameObject.name}: ({rect.anchorMin.x:0.##}, {rect.anchorMin.y:0.##})-({rect.anchorMax.x:0.##}, {rect.anchorMax.y:0.##})");
}
Show();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ');
	if (words.Length == 2 && (words[0] == "enter" || words[0] == "click") && int.TryParse(words[1], out int tile) && tile >= 1 && tile <= launcher.launchItems.Length)
	{
		EventTriggerType type = words[0] == "enter" ? EventTriggerType.PointerEnter : EventTriggerType.PointerClick;
		foreach (EventTrigger.Entry entry in launcher.launchItems[tile - 1].gameObject.GetComponent<EventTrigger>().triggers)
		{
			if (entry.eventID == type)
			{
				entry.callback.Invoke(new BaseEventData());
			}
		}
	}
	else if (Enum.TryParse(words[0], out KeyCode key) && words.Length == 1)
	{
		Input.keyDown = key;
		scene.SendMessage("Update");
		Input.keyDown = KeyCode.None;
	}
	else
	{
		Console.WriteLine("Type a key name (RightArrow, Keypad4, Return, Z, ...), enter N or click N.");
		continue;
	}
	Show();
}

void Show()
{
	LaunchItem selected = Array.Find(launcher.launchItems, item => item.image.texture == item.activeImage);
	Console.WriteLine("Highlighted: " + (selected == null ? "none" : selected.gameObject.name));
}
