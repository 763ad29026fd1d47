// Stands in for Unity: the components that the scripts use, rays and box colliders included.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public float characterSize { get; set; } = 1f;
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	// AddForce gives the body a velocity (as a force over one 0.02 s physics step on a mass of 1),
	// which it then moves by, with gravity.
	public class Rigidbody : Component
	{
		Vector3 velocity;
		public bool freezeRotation { get; set; }
		public void AddForce(float x, float y, float z) => velocity = velocity + new Vector3(x, y, z) * 0.02f;
		internal void Step(float dt)
		{
			velocity.y -= 9.81f * dt;
			transform.position = transform.position + velocity * dt;
		}
	}

	// A box: size, axis-aligned, centred on its object.
	public class Collider : Component
	{
		public bool isTrigger { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			for (int i = 0; i < 3; i++)
				if (MathF.Abs(a[i] - b[i]) >= (size[i] + other.size[i]) / 2) return false;
			return true;
		}
		internal float Hit(Ray ray)
		{
			Vector3 p = transform.position;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float lo = p[i] - size[i] / 2 - ray.origin[i], hi = p[i] + size[i] / 2 - ray.origin[i], d = ray.direction[i];
				if (d == 0)
				{
					if (lo > 0 || hi < 0) return float.MaxValue;
					continue;
				}
				near = MathF.Max(near, MathF.Min(lo / d, hi / d));
				far = MathF.Min(far, MathF.Max(lo / d, hi / d));
			}
			return near <= far ? near : float.MaxValue;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float best = maxDistance;
			foreach (Collider c in Engine.Live<Collider>())
			{
				float t = c.Hit(ray);
				if (t <= best) { best = t; hitInfo.collider = c; }
			}
			return hitInfo.collider != null;
		}
	}

	// Orthographic: orthographicSize world units are half the screen's height.
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
		float Scale => Screen.height / 2f / orthographicSize;
		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 local = new Vector3((pos.x - Screen.width / 2f) / Scale, (pos.y - Screen.height / 2f) / Scale, 0);
			return new Ray(transform.position + transform.rotation * local, transform.rotation * new Vector3(0, 0, 1));
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + local.x * Scale, Screen.height / 2f + local.y * Scale, local.z);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => state == name;
	}

	// In Unity the states come from a controller asset; here the host gives them.
	public class Animator : Behaviour
	{
		public string state = "";  // host only: the state it is in
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, string> enters = new Dictionary<string, string>();
		readonly Dictionary<string, (float length, string next)> clips = new Dictionary<string, (float, string)>();
		float inState;

		public void Transition(string boolParameter, string toState) => enters[boolParameter] = toState;  // host only
		public void Clip(string stateName, float length, string next) => clips[stateName] = (length, next);  // host only
		public void SetBool(string name, bool value) => bools[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
		internal void Step(float dt)
		{
			foreach (var e in enters)
				if (bools.GetValueOrDefault(e.Key) && state != e.Value) { state = e.Value; inState = 0; }
			inState += dt;
			if (clips.TryGetValue(state, out var clip) && inState >= clip.length) { state = clip.next; inState = 0; }
		}
	}
}
