// What every test starts from: an empty scene, empty PlayerPrefs in a temporary file, and the
// scripts' static state as at a new start; plus the host's hands: frames, clicks and keys.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, PlayerPrefs and the scripts' statics are shared, so tests run one at a time and each
/// constructor resets them.
/// </summary>
public abstract class Host : IDisposable
{
	protected Host()
	{
		Engine.Reset();
		// Each test gets its own prefs file, which Dispose deletes.
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Application.systemLanguage = SystemLanguage.English;
		go_car.score = go_car_pianica.score = go_car_1lvl.score = 0;
		menu.posleigri = false;
		menu_vibora.nomerurovna = 2;
		menu_vibora.graphicstyle = 1;
	}

	public void Dispose() => File.Delete(PlayerPrefs.path);

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	// A press of the mouse button at a screen point, one frame long.
	protected static void Click(Vector3 screenPoint)
	{
		Input.mousePosition = screenPoint;
		// Held for exactly one frame, so a press is seen once.
		Input.mouseHeld = true;
		Engine.Frame();
		Input.mouseHeld = false;
	}

	protected static void Click(Camera cam, string objectName) => Click(cam.WorldToScreenPoint(GameObject.Find(objectName).transform.position));

	protected static void Key(KeyCode key)
	{
		Input.keysDown.Add(key);
		Engine.Frame();
	}

	protected static GameObject Button(string name, float x, float y, string tag = "Untagged")
	{
		GameObject g = Scenes.Obj(name, null, x, y, 0);
		g.AddComponent<Collider>();
		g.tag = tag;
		return g;
	}

	protected static Camera NewCamera(string name, float x)
	{
		Camera cam = Scenes.Obj(name, null, x, 0, -10).AddComponent<Camera>();
		// Camera.main needs the tag; scripts that use GameObject.Find need the name.
		cam.tag = name == "Main Camera" ? "MainCamera" : "Untagged";
		return cam;
	}
}
