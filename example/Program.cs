// The host's part, as Unity plays it, for scene 2 (classic 2D): builds the scene, runs frames at 60
// a second with a swipe to one side and later to the other until the car crashes, prints the HUD
// once a second, the crash text, the best score saved and the level that loads.
using System;
using System.Linq;
using UnityEngine;

Scenes.Race(2);
bool crashed = false;
for (int frame = 1; Application.loadedLevel == 2 && frame < 60 * 300; frame++)
{
	int swipe = frame % 90;  // every 1.5 s a swipe of 8 frames, one way then the other
	Input.touches = swipe < 8 ? new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(frame / 90 % 2 == 0 ? -10 : 10, 0) } } : new Touch[0];
	Engine.Frame();
	if (frame % 60 == 0) Console.WriteLine($"{frame / 60,3} s  HUD: {string.Join("  ", GUI.texts)}");
	if (!crashed && GUI.texts.Any(t => t == "You score" || t == "Вы набрали"))
	{
		crashed = true;
		Console.WriteLine("crash: " + string.Join(" ", GUI.texts.AsEnumerable().Reverse()));
		Console.WriteLine("best score saved (score): " + PlayerPrefs.GetInt("score"));
	}
}
Console.WriteLine("level loading: " + Application.loadedLevel);
