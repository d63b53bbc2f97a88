// Stand-in for Unity's static services: GUI, Event, Input, Screen, Time, Application, Resources,
// PlayerPrefs, AudioListener, Debug, LayerMask. What they read and record lives in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState ();
		public GUIStyle () { }
		public GUIStyle (GUIStyle other)
		{
			fontSize = other.fontSize;
			font = other.font;
			alignment = other.alignment;
			normal.textColor = other.normal.textColor;
			hover.textColor = other.hover.textColor;
		}
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle (), box = new GUIStyle ();
	}

	public class GUIContent
	{
		public string text, tooltip;
		public Texture image;
		public GUIContent (string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
	}

	public static class GUI
	{
		public static Color backgroundColor;
		public static bool enabled = true;
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin ();
		static readonly Stack<Vector2> groups = new Stack<Vector2> ();
		static Vector2 offset => groups.Count == 0 ? Vector2.zero : groups.Peek ();

		static Rect place (Rect r) => new Rect (r.x + offset.x, r.y + offset.y, r.width, r.height);

		internal static void reset ()
		{
			enabled = true;
			matrix = Matrix4x4.identity;
			backgroundColor = Color.white;
			groups.Clear ();
		}

		public static void Box (Rect position, string text) => Box (position, text, skin.box);
		public static void Box (Rect position, string text, GUIStyle style) => Host.draw ("Box", text, place (position));
		public static bool Button (Rect position, string text) => Button (position, text, skin.button);
		public static bool Button (Rect position, string text, GUIStyle style) => Host.button (text, place (position), enabled);
		public static bool Button (Rect position, GUIContent content) => Button (position, content, skin.button);
		public static bool Button (Rect position, GUIContent content, GUIStyle style) => Button (position, content.text, style);
		public static void DrawTexture (Rect position, Texture image) => Host.draw ("Texture", image ? image.name : "", place (position));
		public static void BeginGroup (Rect position) => groups.Push (offset + new Vector2 (position.x, position.y));
		public static void EndGroup () => groups.Pop ();
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The pivot is ignored and the angle is simply added to matrix.rotation; Unity rotates the
		/// GUI matrix about pivotPoint.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) => GUI.matrix.rotation += angle;
	}

	// The pass OnGUI runs in: a tap's pass, or the one repaint of the frame.
	public enum EventType { MouseUp, Repaint }

	public class Event
	{
		public static Event current = new Event ();
		public EventType type;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, C }

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static HashSet<string> pressed = new HashSet<string> ();
		public static Touch[] touches => current.ToArray ();
		public static int touchCount => current.Length;
		public static Touch GetTouch (int index) => current [index];
		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key.ToString ());
		public static bool GetButtonDown (string buttonName) => pressed.Contains (buttonName);
		/// <summary>
		/// This is always 0 in this stub; Unity gives the axis's current value.
		/// </summary>
		public static float GetAxisRaw (string axisName) => 0;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is a fixed 1366 by 730 here; Unity reports the real screen size.
		/// </summary>
		public static int width => 1366;
		public static int height => 730;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel (string name) => Host.pending_level = name;
		public static void Quit () => Host.quit = true;
	}

	public static class Resources
	{
		public static Object Load (string path) => Host.assets.TryGetValue (path, out Object o) ? o : null;
		public static Object Load (string path, Type systemTypeInstance) => systemTypeInstance.IsInstanceOfType (Load (path)) ? Load (path) : null;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// This stub stores only ints, held in memory and lost on exit; Unity saves PlayerPrefs
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out int v) ? v : 0;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class LayerMask
	{
		/// <summary>
		/// Only Default is known here; Unity also names built-in layers such as UI (5), for which
		/// this gives -1.
		/// </summary>
		public static int NameToLayer (string layerName) => layerName == "Default" ? 0 : -1;
	}
}

namespace UnityEngine.UI
{
	// UnityEngine.UI is named by a script and nothing of it is used.
	internal class Graphic { }
}
