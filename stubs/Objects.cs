// Stand-in for the engine's objects and components that the scripts call: a scene is a list of
// GameObjects, each with its components and a Transform in a hierarchy. No rendering or physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		public override string ToString () => name;

		/// <summary>
		/// Accepts only a GameObject, where Unity clones any Object.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var copy = ((GameObject)original).Copy (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes effect at once, where Unity delays destruction until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
			} else if (obj is GameObject g) {
				Engine.objects.Remove (g);
				g.transform.SetParent (null);
				foreach (var k in g.components)
					k.destroyed = true;
				foreach (var t in g.transform.children.ToArray ())
					Destroy (t.gameObject);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public static GameObject Find (string name) => Engine.objects.Find (g => g.name == name && g.activeInHierarchy);

		internal GameObject Copy (Transform parent)
		{
			var g = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			g.transform.SetParent (parent);
			g.transform.localPosition = transform.localPosition;
			g.transform.rotation = transform.rotation;
			foreach (var c in components.Where (c => c != transform))
				g.components.Add (c.CopyTo (g));
			foreach (var t in transform.children)
				t.gameObject.Copy (g.transform);
			return g;
		}
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public bool CompareTag (string tag) => gameObject.tag == tag;

		internal Component CopyTo (GameObject g)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = g;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public Vector3 localPosition { get; set; }

		public Quaternion rotation { get; set; }

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 forward {
			get {
				var e = rotation.eulerAngles * (MathF.PI / 180);
				return new Vector3 (MathF.Sin (e.y) * MathF.Cos (e.x), -MathF.Sin (e.x), MathF.Cos (e.y) * MathF.Cos (e.x));
			}
		}

		/// <summary>
		/// Keeps localPosition, so the world position moves with the new parent, unlike Unity's
		/// SetParent, which keeps the world position by default.
		/// </summary>
		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}

		public void LookAt (Vector3 worldPosition)
		{
			var d = worldPosition - position;
			var pitch = -MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler (new Vector3 (pitch, MathF.Atan2 (d.x, d.z), 0) * (180 / MathF.PI));
		}

		/// <summary>
		/// Matches a direct child's name only; Unity's Find also takes a slash-separated path.
		/// </summary>
		public Transform Find (string name) => children.Find (t => t.name == name);

		public Transform FindChild (string name) => Find (name);
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
		public Rigidbody rigidbody;

		public Collision (GameObject other)
		{
			gameObject = other;
			rigidbody = other.GetComponent<Rigidbody> ();
		}
	}

	public class Animator : Behaviour {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		public string playing;

		public void Play (string animation) => playing = animation;
	}

	public class Sprite : Object {
	}
}
