// Stands in for Unity: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = "";
		internal virtual bool destroyed => false;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		// A deep copy of the original's GameObject, its children and components, put into the scene.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
		/// <summary>
		/// Destroying a component does nothing here, because only a GameObject gets past the cast;
		/// Unity removes the component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj as GameObject, t);
		public static T[] FindObjectsOfType<T>() where T : Component => Engine.Live<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool dead;
		public bool prefab;  // host only: an asset outside the scene, as a prefab is in Unity
		/// <summary>
		/// Any string is accepted as a tag, unlike Unity, which throws on a tag that is not
		/// defined.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		internal override bool destroyed => dead;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public void SetActive(bool value) => activeSelf = value;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !dead && !transform.root.gameObject.prefab;
		internal bool live => inScene && activeInHierarchy;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable is called on the new component, unlike Unity, which calls them
			// at once.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.Attach(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Skip(1))
				copy.components.Add(c.Clone(copy));
			foreach (Transform child in transform)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool destroyed => gameObject.dead;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal virtual Component Clone(GameObject owner)
		{
			// This is a shallow copy: fields that point into the copied hierarchy keep pointing at
			// the originals, whereas Unity's Instantiate remaps them to the copies.
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		internal bool started;
		internal override Component Clone(GameObject owner)
		{
			var c = (Behaviour)base.Clone(owner);
			c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Engine.now + time));
		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Transform root => _parent == null ? this : _parent.root;

		// Like Unity's, the parent setter keeps the child where it stands in the world.
		public Transform parent
		{
			get => _parent;
			set { Vector3 p = position; Quaternion r = rotation; Attach(value); position = p; rotation = r; }
		}
		internal void Attach(Transform p)
		{
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
		}
		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
			set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
		}
		internal Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		// Along the object's own axes, as Unity's default Space.Self.
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}
}
