// The host side of the engine stand-in (not Unity API): what Unity's player does around the
// scripts. Level builders and assets registries, the frame step with its lifecycle calls, Rigidbody
// motion and BoxCollider contacts, the input feed, message sending, the recorded GUI, the quit flag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public class Drawn
		{
			public string kind, text;
			public Rect rect;
		}

		class Finger
		{
			public int id;
			public Vector2 position;
			public bool fresh = true, moved, ending, tap;
			public TouchPhase phase;
		}

		public const float frame_time = 0.02f;
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static readonly List<Drawn> gui = new List<Drawn> ();
		public static readonly List<string> errors = new List<string> ();
		public static bool quit;
		internal static string pending_level;

		static bool building, building_asset;
		static readonly List<Object> doomed = new List<Object> ();
		static readonly List<Finger> fingers = new List<Finger> ();
		static int next_finger;
		static Vector2? tap_point;
		static bool tap_used;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// An asset for Resources.Load: built outside the level, woken only in its copies.
		public static void asset (string path, Func<Object> build)
		{
			building_asset = true;
			try { assets [path] = build (); } finally { building_asset = false; }
		}

		// Clears the engine's own state, as a fresh start of the player does.
		public static void reset ()
		{
			quit = false;
			pending_level = null;
			fingers.Clear ();
			tap_point = null;
			Input.pressed.Clear ();
			Input.current = new Touch[0];
			Time.timeScale = 1;
			errors.Clear ();
			gui.Clear ();
		}

		public static void load (string level)
		{
			foreach (GameObject g in scene.ToList ())
				doom (g);
			scene.Clear ();
			touching.Clear ();
			doomed.Clear ();
			pending_level = null;
			Application.loadedLevelName = level;
			building = true;
			try { levels [level] (); } finally { building = false; }
			foreach (GameObject g in scene.ToList ())
				wake (g);
		}

		public static void step (int frames = 1)
		{
			for (int n = 0; n < frames && !quit; n++)
				frame ();
		}

		public static void tap (float x, float y)
		{
			tap_point = new Vector2 (x, y);
			fingers.Add (new Finger { id = next_finger++, position = new Vector2 (x, Screen.height - y), tap = true });
		}

		public static void hold (float x, float y) => fingers.Add (new Finger { id = next_finger++, position = new Vector2 (x, Screen.height - y) });

		public static void move (float x, float y)
		{
			Finger f = fingers.LastOrDefault (h => !h.tap && !h.ending);
			if (f != null) { f.position = new Vector2 (x, Screen.height - y); f.moved = true; }
		}

		public static void release ()
		{
			Finger f = fingers.LastOrDefault (h => !h.tap && !h.ending);
			if (f != null) f.ending = true;
		}

		public static void key (string name) => Input.pressed.Add (name);

		// Sends a message to the behaviours of the object that declare it, enabled or not, as
		// Unity sends contact messages.
		public static void send (GameObject target, string message, object arg)
		{
			if (target && target.activeInHierarchy)
				foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToList ())
					if (b) call (b, message, arg);
		}

		static void frame ()
		{
			// Each frame lasts a fixed 0.02 s scaled by timeScale, whereas Unity measures real
			// frame time; FixedUpdate is never called here, though Unity calls it.
			Time.deltaTime = frame_time * Time.timeScale;
			foreach (Finger f in fingers)
				f.phase = f.fresh ? TouchPhase.Began : f.ending ? TouchPhase.Ended : f.moved ? TouchPhase.Moved : TouchPhase.Stationary;
			Input.current = fingers.Select (f => new Touch { fingerId = f.id, position = f.position, phase = f.phase }).ToArray ();

			starts ();
			foreach (MonoBehaviour b in behaviours ())
				if (live (b)) call (b, "Update");
			starts ();
			// Rigidbodies only drift by their velocity here: no gravity, drag or mass is applied
			// and angularVelocity never turns them, unlike Unity's physics.
			foreach (Rigidbody r in scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Rigidbody> ()).ToList ())
				if (!r.isKinematic) r.transform.position += r.velocity * Time.deltaTime;
			contacts ();
			foreach (MonoBehaviour b in behaviours ())
				if (live (b)) call (b, "LateUpdate");
			gui_pass ();
			// Unity repaints after the frame's input events: that pass is what was drawn.
			if (tap_point != null) {
				tap_point = null;
				gui_pass ();
			}

			fingers.RemoveAll (f => f.phase == TouchPhase.Ended);
			foreach (Finger f in fingers) { f.fresh = false; f.moved = false; f.ending |= f.tap; }
			Input.pressed.Clear ();
			foreach (Object o in doomed.ToList ())
				doom (o);
			doomed.Clear ();
			if (pending_level != null)
				load (pending_level);
		}

		static void gui_pass ()
		{
			gui.Clear ();
			tap_used = false;
			// No Layout event comes before these passes, though Unity calls OnGUI with Layout
			// before each event.
			Event.current.type = tap_point != null ? EventType.MouseUp : EventType.Repaint;
			foreach (MonoBehaviour b in behaviours ())
				if (live (b)) { GUI.reset (); call (b, "OnGUI"); }
		}

		// Start before anything else reaches a behaviour, also for those made in another's Start.
		static void starts ()
		{
			for (List<MonoBehaviour> fresh; (fresh = behaviours ().Where (b => running (b) && !b.started).ToList ()).Count > 0;)
				foreach (MonoBehaviour b in fresh)
					if (running (b) && !b.started) { b.started = true; call (b, "Start"); }
		}

		static List<MonoBehaviour> behaviours () => scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		static bool running (MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;
		static bool live (MonoBehaviour b) => running (b) && b.started;

		// Calls the most derived declaration of a lifecycle or message method, private ones too.
		static void call (MonoBehaviour target, string name, object arg = null)
		{
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod (name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [(type, name)] = m;
			}
			try {
				m?.Invoke (target, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				string error = type.Name + "." + name + ": " + e.InnerException;
				errors.Add (error);
				Console.WriteLine (error);
			}
		}

		/// <summary>
		/// Contacts come only from BoxCollider world boxes that overlap, not from exact shapes.
		/// OnTriggerStay and OnCollisionExit are never sent, though Unity sends both.
		/// </summary>
		static void contacts ()
		{
			var colliders = scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<BoxCollider> ())
				.Where (c => c.enabled).Select (c => (collider: c, bounds: c.bounds, body: c.attachedRigidbody)).ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					var a = colliders [i];
					var b = colliders [j];
					if ((!a.body && !b.body) || (a.body && a.body == b.body) || hitched (a.body, b.body) || hitched (b.body, a.body) || !a.bounds.Intersects (b.bounds))
						continue;
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					bool fresh = !touching.Contains ((a.collider, b.collider));
					now.Add ((a.collider, b.collider));
					if (trigger && fresh)
						notify (a.collider, b.collider, "OnTriggerEnter");
					if (!trigger && fresh)
						notify (a.collider, b.collider, "OnCollisionEnter");
					if (!trigger)
						notify (a.collider, b.collider, "OnCollisionStay");
				}
			foreach (var (a, b) in touching)
				if (!now.Contains ((a, b)) && a && b && (a.isTrigger || b.isTrigger))
					notify (a, b, "OnTriggerExit");
			touching = now;
		}

		// A body and a body it carries as a child (a hitched trailer) don't touch each other.
		static bool hitched (Rigidbody body, Rigidbody carried) => body && carried && carried.transform.parent == body.transform;

		static void notify (Collider a, Collider b, string message)
		{
			deliver (a, b, message);
			deliver (b, a, message);
		}

		// To the collider's object and to its Rigidbody's object.
		static void deliver (Collider self, Collider other, string message)
		{
			Rigidbody other_body = other.attachedRigidbody;
			object arg = message.StartsWith ("OnTrigger") ? other : new Collision { collider = other, gameObject = other_body ? other_body.gameObject : other.gameObject };
			send (self.gameObject, message, arg);
			Rigidbody body = self.attachedRigidbody;
			if (body && body.gameObject != self.gameObject)
				send (body.gameObject, message, arg);
		}

		internal static void created (GameObject g)
		{
			if (!building_asset)
				scene.Add (g);
		}

		// Awake for the behaviours of an active object and its active children, once each; a level
		// being built wakes when its builder is done.
		internal static void wake (GameObject g)
		{
			if (building || building_asset || !g.activeInHierarchy || !scene.Contains (g))
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awoken) { b.awoken = true; call (b, "Awake"); }
			foreach (Transform child in g.transform.children.ToList ())
				wake (child.gameObject);
		}

		// Unity gives public fields of serializable classes a value of their own, and strings "".
		internal static void fill_serialized (Component c)
		{
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue (c) == null && f.FieldType == typeof(string))
					f.SetValue (c, "");
				else if (f.GetValue (c) == null && f.FieldType.IsClass && f.FieldType.IsDefined (typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom (f.FieldType) && !f.FieldType.IsArray)
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
		}

		internal static void destroy (Object o) => doomed.Add (o);

		static void doom (Object o)
		{
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToList ())
					doom (child.gameObject);
				foreach (Component c in g.components)
					c.destroyed = true;
				g.transform.parent?.children.Remove (g.transform);
				scene.Remove (g);
			} else if (o is Component c)
				c.gameObject.components.Remove (c);
			o.destroyed = true;
		}

		// Copies a hierarchy with its components' field values; references inside it point to the copy.
		internal static GameObject copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (source.name) { tag = source.tag, layer = source.layer, active_self = source.active_self };
			map [source] = g;
			map [source.transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				Component made = (Component)Activator.CreateInstance (c.GetType ());
				made.gameObject = g;
				g.components.Add (made);
				map [c] = made;
			}
			foreach (Transform child in source.transform.children)
				copy (child.gameObject, g.transform, map);
			if (parent == null)
				foreach (var pair in map.Where (p => p.Key is Component && !(p.Key is Transform)))
					copy_fields ((Component)pair.Key, (Component)pair.Value, map);
			return g;
		}

		/// <summary>
		/// Every field is copied here, private unserialized ones too, and a list or array is shared
		/// with the source. Unity's Instantiate copies only serialized fields and gives the clone
		/// its own lists.
		/// </summary>
		static void copy_fields (Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					object value = f.GetValue (from);
					f.SetValue (to, value is Object o && o is not null && map.TryGetValue (o, out Object mapped) ? mapped : value);
				}
			if (from is Behaviour b)
				((Behaviour)to).enabled = b.enabled;
		}

		public static void draw (string kind, string text, Rect rect) => gui.Add (new Drawn { kind = kind, text = text ?? "", rect = rect });

		internal static bool button (string text, Rect rect, bool enabled)
		{
			draw ("Button", text, rect);
			if (!enabled || tap_used || tap_point == null || !rect.Contains (tap_point.Value))
				return false;
			tap_used = true;
			return true;
		}
	}
}
