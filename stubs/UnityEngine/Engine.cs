// Stands in for Unity's player loop: the host runs frames with it. Unity has no such class.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour b, string method, float due)> timers = new List<(MonoBehaviour, string, float)>();
		static readonly List<(GameObject g, float due)> doomed = new List<(GameObject, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static float now;

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.live).ToList();
		internal static List<T> Live<T>() => Live().SelectMany(g => g.components.OfType<T>()).ToList();
		static bool Runs(Behaviour b) => b.enabled && b.gameObject.live;

		internal static void Destroy(GameObject g, float t) => doomed.Add((g, now + t));

		// One frame of the given length, in Unity's order.
		public static void Frame(float seconds = 1 / 60f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			var behaviours = Live<MonoBehaviour>();
			foreach (var b in behaviours)
				if (!b.started && Runs(b)) { b.started = true; b.Call("Start"); }
			foreach (var b in behaviours)
				if (b.started && Runs(b)) b.Call("Update");
			foreach (var t in timers.Where(t => t.due <= now).ToList())
			{
				timers.Remove(t);
				if (t.b.gameObject.inScene) t.b.Call(t.method);
			}
			foreach (var a in Live<Animator>()) if (a.enabled) a.Step(Time.deltaTime);
			foreach (var r in Live<Rigidbody>()) r.Step(Time.deltaTime);
			Contacts();
			GUI.texts.Clear();
			foreach (var b in Live<MonoBehaviour>()) if (Runs(b)) b.Call("OnGUI");
			foreach (var d in doomed.Where(d => d.due <= now).ToList()) { doomed.Remove(d); Kill(d.g); }
			Input.EndFrame();
			if (Application.pendingLevel >= 0)
			{
				// Only the current scene's objects are emptied and loadedLevel changes; no objects
				// of the new level are built, unlike Unity, which loads that scene's contents.
				foreach (var g in objects.Where(g => g.inScene)) g.dead = true;
				objects.RemoveAll(g => g.dead);
				Application.loadedLevel = Application.pendingLevel;
				Application.pendingLevel = -1;
			}
		}

		// OnTriggerEnter goes to both objects when two boxes begin to overlap and one is a trigger.
		static void Contacts()
		{
			var colliders = Live<Collider>();
			var overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Unlike Unity, which sends trigger messages only when one of the two objects
					// has a Rigidbody, this stub needs no Rigidbody.
					if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					overlapping.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter", b);
					foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter", a);
				}
			touching = overlapping;
		}

		static void Kill(GameObject g)
		{
			if (g == null || g.dead) return;
			g.transform.Attach(null);
			Bury(g);
			objects.RemoveAll(o => o.dead);
		}

		static void Bury(GameObject g)
		{
			g.dead = true;
			foreach (Transform child in g.transform) Bury(child.gameObject);
		}

		// An empty scene, as at the start of a run, and no prefabs either.
		public static void Reset()
		{
			foreach (var g in objects) g.dead = true;
			objects.Clear();
			timers.Clear();
			doomed.Clear();
			touching.Clear();
			Time.timeScale = 1;
			Input.mouseHeld = false;
			Input.EndFrame();
			Input.touches = new Touch[0];
			Input.axes.Clear();
			GUI.texts.Clear();
			Application.openedURLs.Clear();
			Application.quit = false;
			Application.pendingLevel = -1;
			Application.loadedLevel = 0;
		}
	}
}
