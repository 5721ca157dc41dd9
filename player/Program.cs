// The start: the Unity player's part as host. It lays out the scenes, loads scene 0 and runs frames, reading the
// player's touches and keys as typed lines (see README.md), and prints each line that the engine logs as it comes.
using System.Globalization;
using UnityEngine;

Scenes.Register();
Application.LoadLevel(0);
// Number of Engine.Log lines already printed, so each Step prints only the lines added since.
int printed = 0;
// LoadLevel only marks scene 0 as pending; this first frame loads it and runs the first callbacks
// of its scripts.
Step();
string line;
while (!Engine.Quitting && (line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// For drag, only an object with ItemDrag matches, because a level has a draggable Item and an
	// outline of the same name.
	var item = words.Length > 1 ? Engine.Objects.Find(o => o.name == words[1] && o.activeInHierarchy && (words[0] != "drag" || o.GetComponent<ItemDrag>() != null)) : null;
	// The target must differ from the item, so "drag Item1 Item1" reaches the outline rather than
	// the item itself.
	var target = words.Length > 2 ? Engine.Objects.Find(o => o.name == words[2] && o.activeInHierarchy && o != item) : null;
	switch (words)
	{
		case ["tap", _] when item != null:
			Put(item, TouchPhase.Began);
			Put(item, TouchPhase.Ended);
			break;
		case ["down", _] when item != null:
			Put(item, TouchPhase.Began);
			break;
		case ["up"]:
			// Lifts the finger where the last touch was, at Input.mousePosition.
			Engine.Finger(Input.mousePosition, TouchPhase.Ended);
			Step();
			break;
		case ["drag", _, _] when item != null && target != null:
			Put(item, TouchPhase.Began);
			Put(target, TouchPhase.Moved);
			Put(target, TouchPhase.Ended);
			break;
		case ["key", var key] when Enum.TryParse(key, out KeyCode code):
			// The first frame sees the key and then clears it; the second frame performs any load
			// that the press made pending.
			Engine.Press(code);
			Step();
			Step();
			break;
		case ["wait", var time] when double.TryParse(time, CultureInfo.InvariantCulture, out var seconds):
			// Each frame advances 1/30 second at timeScale 1, so "wait 2" runs 60 frames.
			for (int i = 0; i < seconds * 30; i++)
				Step();
			break;
		case ["look"]:
			Look();
			break;
		default:
			Console.WriteLine($"skipped: '{line}' is not a known line, or names no active object");
			break;
	}
}

void Put(GameObject o, TouchPhase phase)
{
	Engine.Finger(Camera.main.WorldToScreenPoint(o.transform.position), phase);
	Step();
}

void Step()
{
	if (Engine.Quitting)
		return;
	Engine.Frame();
	for (; printed < Engine.Log.Count; printed++)
		Console.WriteLine(Engine.Log[printed]);
}

void Look()
{
	Console.WriteLine($"scene {Application.loadedLevel}, labels: {string.Join(" | ", Engine.Labels)}");
	foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
	{
		var art = o.GetComponent<SpriteRenderer>();
		var pixels = art?.sprite.texture.GetPixels(0, 0, art.sprite.texture.width, art.sprite.texture.height);
		var sprite = art == null ? "" : $", alpha {art.color.a}, {pixels.Count(c => c.a == 0)} of {pixels.Length} pixels clear";
		Console.WriteLine($"  {o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##}){sprite}");
	}
}
