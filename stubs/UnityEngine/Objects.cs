// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour and the plain components and assets the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string own_name = "";
		public virtual string name { get => own_name; set => own_name = value; }

		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;
		public static bool operator == (Object a, Object b)
		{
			bool a_null = !a, b_null = !b;
			return a_null || b_null ? a_null && b_null : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => o is Object other && this == other;
		public override int GetHashCode () => base.GetHashCode ();
		public override string ToString () => name;

		public static void Destroy (Object obj) => Host.destroy (obj);

		public static Object Instantiate (Object original)
		{
			if (!original)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = Host.copy (source, null, copies);
			copy.name = source.name + "(Clone)";
			Host.wake (copy);
			return copies [original];
		}

		/// <summary>
		/// Position and rotation are set only after Awake has run on the copy, whereas in Unity,
		/// Awake already sees them.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate (original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active_self = true;
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when a tag is not defined in its tag
		/// list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.created (this);
		}

		public bool activeSelf => active_self;
		public bool activeInHierarchy => active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive (value); }

		/// <summary>
		/// OnEnable and OnDisable are never called in this stub, unlike Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			active_self = value;
			if (value)
				Host.wake (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			Host.fill_serialized (c);
			components.Add (c);
			Host.wake (this);
			return c;
		}

		public T GetComponent<T> () where T : class => transform.GetComponent<T> ();
		public T[] GetComponents<T> () where T : class => transform.GetComponents<T> ();
		public T GetComponentInChildren<T> () where T : class => transform.GetComponentInChildren<T> ();
		public T[] GetComponentsInChildren<T> () where T : class => transform.GetComponentsInChildren<T> ();

		/// <summary>
		/// Matches the whole name only, while Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Host.scene.FirstOrDefault (g => g && g.activeInHierarchy && g.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.scene.Where (g => g && g.activeInHierarchy && g.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () where T : class => GetComponents<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () where T : class => gameObject.components.Where (c => c).OfType<T> ().ToArray ();
		public T GetComponentInChildren<T> () where T : class => GetComponentsInChildren<T> ().FirstOrDefault ();
		public T[] GetComponentsInChildren<T> () where T : class
		{
			List<T> found = new List<T> (GetComponents<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy)
					found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}
		public T GetComponentInParent<T> () where T : class => GetComponent<T> () ?? transform.parent?.GetComponentInParent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parent_transform;
		public Vector3 localPosition { get; set; } = Vector3.zero;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent {
			get => parent_transform;
			// Keeps the world position and rotation but not the world scale, which Unity keeps as
			// well.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parent_transform?.children.Remove (this);
				parent_transform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale);
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}
		public Vector3 position {
			get => parent == null ? localPosition : parent.TransformPoint (localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint (value);
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint (Vector3 p) => position + rotation * Vector3.Scale (lossyScale, p);
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Transform FindChild (string name) => children.FirstOrDefault (c => c && c.name == name);

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -Mathf.Atan2 (d.y, (float)Math.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler (pitch, yaw, 0);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public Vector3 angularVelocity = Vector3.zero;
		public bool isKinematic;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody> ();
		/// <summary>
		/// A collider other than BoxCollider has a zero-size box at its position here, unlike
		/// Unity, which gives the bounds of its real shape.
		/// </summary>
		public virtual Bounds bounds => new Bounds (transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		// The world box that holds the rotated, scaled collider.
		public override Bounds bounds {
			get {
				Quaternion r = transform.rotation;
				Vector3 half = Vector3.Scale (size, transform.lossyScale) / 2;
				Vector3 ax = r * new Vector3 (half.x, 0, 0), ay = r * new Vector3 (0, half.y, 0), az = r * new Vector3 (0, 0, half.z);
				Vector3 extent = new Vector3 (Math.Abs (ax.x) + Math.Abs (ay.x) + Math.Abs (az.x), Math.Abs (ax.y) + Math.Abs (ay.y) + Math.Abs (az.y), Math.Abs (ax.z) + Math.Abs (ay.z) + Math.Abs (az.z));
				return new Bounds (transform.TransformPoint (center), extent * 2);
			}
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
	}

	public class Light : Behaviour { }

	public class GUITexture : Behaviour
	{
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;

		// Screen rect with its origin at the bottom left, as touch positions have it.
		public Rect screenRect => new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		public bool HitTest (Vector3 screenPosition) => screenRect.Contains (screenPosition);
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
