// What Unity's scene files would hold: the objects of a race scene (2 to 5), built in code, with
// the real scripts on them. Materials and prefabs are blank placeholders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Creates a named object under parent with the given local position and no local rotation. The
	/// parent setter keeps the world position, so localPosition is set after it to make x, y and z
	/// relative to parent.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = Quaternion.identity;
		return g;
	}

	// As the inspector would: each public field left empty gets the object handed under its name,
	// else a placeholder named after it.
	public static T Fill<T>(T script, Dictionary<string, object> handed = null, bool prefabs = false) where T : MonoBehaviour
	{
		// Only public instance fields are filled, as the inspector shows them. Value-type fields
		// come back boxed from GetValue and are never null, so they are never touched.
		foreach (FieldInfo f in script.GetType().GetFields())
		{
			if (f.GetValue(script) != null) continue;
			// A handed object goes in as it is, so every script with a field of that name, such as
			// car, shares one instance.
			if (handed != null && handed.TryGetValue(f.Name, out object given))
			{
				f.SetValue(script, given);
				continue;
			}
			GameObject g = f.FieldType == typeof(Material) || f.FieldType == typeof(Material[]) || f.FieldType == typeof(GUIStyle) ? null : Obj(f.Name);
			// With prefabs set, the placeholder counts as an asset: it runs no scripts and meets
			// no colliders. Copies made by Instantiate are live, because Copy does not carry the
			// flag over.
			if (g != null) g.prefab = prefabs;
			object value = f.FieldType == typeof(Material) ? new Material { name = f.Name }
				: f.FieldType == typeof(Material[]) ? Materials(f.Name)
				: f.FieldType == typeof(GameObject) ? g
				: f.FieldType == typeof(Transform) ? g.AddComponent<Renderer>().transform
				: f.FieldType == typeof(TextMesh) ? g.AddComponent<TextMesh>()
				: f.FieldType == typeof(Animator) ? g.AddComponent<Animator>()
				: f.FieldType == typeof(Camera) ? g.AddComponent<Camera>() : null;
			f.SetValue(script, value);
		}
		return script;
	}

	static Material[] Materials(string name)
	{
		var m = new Material[8];
		for (int i = 0; i < m.Length; i++) m[i] = new Material { name = name + i };
		return m;
	}

	// A body of 7 cubes under parent.
	static void Cubes(Transform parent)
	{
		// Two columns at x = -0.2 and 0.2, with rows every 0.3 in z. For example, i = 0 lands at
		// (-0.2, 0, -0.45), i = 5 at (0.2, 0, 0.15), and i = 6 sits alone at (-0.2, 0, 0.45).
		for (int i = 0; i < 7; i++) Obj("cube" + i, parent, i % 2 * 0.4f - 0.2f, 0, i / 2 * 0.3f - 0.45f).AddComponent<Renderer>();
	}

	// An enemy prefab: a root, a body of 7 cubes and a collider tagged enemy, off the root by z.
	static Transform Enemy(string name, float z)
	{
		GameObject root = Obj(name);
		// The template is marked as an asset so it stays out of the run; only its copies are live.
		root.prefab = true;
		Cubes(Obj("body", root.transform, 0, 0, z).transform);
		Obj("collider", root.transform, 0, 0, z).AddComponent<Collider>().tag = "enemy";
		return root.transform;
	}

	// Scene 2 (classic 2D), 3 (classic 3D), 4 (three lanes) or 5 (drunk driver). Returns the rig.
	public static GameObject Race(int level)
	{
		Application.loadedLevel = level;
		float lane = level == 4 ? -3.7f : 0f;
		GameObject rig = Obj("Main Camera", null, 0, 10, 0);
		rig.tag = "MainCamera";
		rig.transform.localEulerAngles = new Vector3(90, 270, 0);  // its local y runs down the road (-x)
		rig.AddComponent<Camera>();

		GameObject car = Obj("car", null, 3, lane, level == 4 ? -0.6f : 0.5f);
		car.transform.localEulerAngles = new Vector3(0, 90, 0);  // its local -z runs down the road
		Cubes(car.transform);

		GameObject otchet = Obj("otchet", null, -2, 5, 0);
		Animator countdown = otchet.AddComponent<Animator>();
		// The countdown holds for 3 seconds of frame time, then the Animator moves it to New
		// State.
		countdown.state = "Countdown";
		countdown.Clip("Countdown", 3, "New State");
		for (int i = 0; i < 3; i++) Obj("digit" + i, otchet.transform, 0, 0, i).AddComponent<Renderer>();
		Fill(otchet.AddComponent<otchet_style>());

		GameObject knopkip = Obj("knopkip", rig.transform, 0, 0, 5);
		for (int i = 1; i <= 2; i++)
		{
			// The buttons sit under the camera rig so they follow it: knopka1 (Continue) at y = 1
			// and knopka2 (Menu) at y = -1. Both stay hidden while their parent is inactive.
			GameObject button = Obj("knopka" + i, knopkip.transform, 0, 3 - 2 * i, 0);
			button.AddComponent<Collider>();
			Obj("text", button.transform).AddComponent<TextMesh>().text = i == 1 ? "Continue" : "Menu";
		}
		knopkip.SetActive(false);

		var light = Obj("light", null, 0, 20, 0);
		light.AddComponent<Light>().intensity = 0.5f;
		light.AddComponent<yarkost_sveta>();
		light.SetActive(false);
		// The keys are the scripts' public field names. Fill gives each value to every script
		// whose field of that name is still empty.
		var handed = new Dictionary<string, object>
		{
			["car"] = car.transform, ["stopnut"] = rig.transform, ["cifri"] = otchet, ["knopkip"] = knopkip,
			["strelkaL"] = Obj("strelkaL", rig.transform, -2, -3, 5), ["strelkaR"] = Obj("strelkaR", rig.transform, 2, -3, 5),
			["enemy_car"] = Enemy("enemy", level == 4 ? 0 : 0.5f), ["enemy_car2"] = Enemy("enemy2", -1.68f),
			["prefab_doroga"] = Obj("doroga").transform, ["lite"] = light, ["sneg"] = Obj("sneg", null, 0, 1, 0),
		};
		// This trigger child moves with the car. Engine reports overlaps only when one of the two
		// boxes is a trigger, so this box is what sends OnTriggerEnter to konec.
		GameObject trigger = Obj("trigger", car.transform);
		trigger.AddComponent<Collider>().isTrigger = true;
		Fill(trigger.AddComponent<konec>(), handed);
		Fill(rig.AddComponent<start_game>(), handed).pianiy = level == 5;
		if (level == 5)
		{
			Fill(rig.AddComponent<go_car_pianica>(), handed).enabled = false;
			Fill(rig.AddComponent<povorot_cpianiy>(), handed).enabled = false;
			for (int side = -1; side <= 1; side += 2)
			{
				// Level 5 only: two walls tagged enemy at z = -4 and 4, each 20000 long in x. The
				// car's unit trigger box meets one once the car's z passes 3 or -3.
				GameObject stena = Obj("stena", null, 0, 0, side * 4f);
				stena.tag = "enemy";
				stena.AddComponent<Collider>().size = new Vector3(20000, 1, 1);
			}
		}
		else Fill(rig.AddComponent<go_car>(), handed).enabled = false;
		if (level == 4)
		{
			Fill(rig.AddComponent<povorot_car_3polosi>(), handed);
			Fill(rig.AddComponent<spawn_e3pnemy>(), handed);
		}
		else
		{
			if (level != 5) Fill(rig.AddComponent<povorot_car>(), handed);
			Fill(rig.AddComponent<spawn_enemy>(), handed);
		}
		Fill(rig.AddComponent<back>(), handed);

		var road = (Transform)handed["prefab_doroga"];
		road.gameObject.prefab = true;
		Obj("asphalt", road).AddComponent<Renderer>();
		Obj("lines", road).AddComponent<Renderer>();
		((GameObject)handed["sneg"]).SetActive(false);
		// prefabs: true keeps spawn_dorogi's own placeholders out of the scene as templates. ygr
		// is lane - 0.5, which is -4.2 on level 4 and -0.5 elsewhere.
		Fill(rig.AddComponent<spawn_dorogi>(), handed, prefabs: true).ygr = lane - 0.5f;
		return rig;
	}
}
