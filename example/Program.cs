// The engine's host part for the console: loads a level, runs frames and feeds the typed taps,
// keys and contacts to the game; `show` prints what the GUI drew.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Levels.register ();
		// A second argument must be an integer and goes to ApplicationModel.free_or_not before the
		// level loads. A first argument names the level; without one, secondScene loads.
		if (args.Length > 1)
			ApplicationModel.free_or_not = int.Parse (args [1]);
		Host.load (args.Length > 0 ? args [0] : "secondScene");
		// One frame runs before the first command is read.
		Host.step ();
		Console.WriteLine ("level " + Application.loadedLevelName + "; commands: frames N, tap X Y, hold X Y, move X Y, release, key NAME, enter NAME, exit NAME, hit NAME, show, quit");
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			// Coordinates are read only for tap, hold and move with two numbers after them, so
			// "tap 5" taps at (0, 0).
			bool point = w.Length > 2 && (w [0] == "tap" || w [0] == "hold" || w [0] == "move");
			float x = point ? float.Parse (w [1], CultureInfo.InvariantCulture) : 0, y = point ? float.Parse (w [2], CultureInfo.InvariantCulture) : 0;
			// The name is all the words after the command, so "enter trailer place" names "trailer
			// place".
			string name = string.Join (" ", w.Skip (1));
			switch (w [0]) {
			case "frames": Host.step (w.Length > 1 ? int.Parse (w [1]) : 1); break;
			case "tap": Host.tap (x, y); Host.step (); break;
			case "hold": Host.hold (x, y); Host.step (); break;
			case "move": Host.move (x, y); Host.step (); break;
			case "release": Host.release (); Host.step (); break;
			case "key": Host.key (name); Host.step (); break;
			case "enter": contact (name, "OnTriggerEnter"); break;
			case "exit": contact (name, "OnTriggerExit"); break;
			// hit sends both collision messages, and each is followed by its own frame.
			case "hit": contact (name, "OnCollisionEnter"); contact (name, "OnCollisionStay"); break;
			case "show": show (); break;
			case "quit": Host.quit = true; break;
			default: Console.WriteLine ("unknown command: " + w [0]); break;
			}
		}
	}

	// The player's vehicle touches the object NAME, then one frame runs.
	public static void contact (string name, string message)
	{
		// This takes the first active object in Host.scene order. With two objects of one name,
		// such as level 5's two "target" triggers, only the first is reached.
		GameObject other = Host.scene.FirstOrDefault (g => g && g.activeInHierarchy && g.name == name);
		if (other == null) {
			Console.WriteLine ("no object " + name);
			return;
		}
		Collider c = other.GetComponent<Collider> ();
		// Trigger messages get the Collider itself, and collision messages get a Collision
		// wrapping it; an object without a collider passes null.
		Host.send (Levels.player, message, message.StartsWith ("OnTrigger") ? c : new Collision { collider = c, gameObject = other });
		Host.step ();
	}

	static void show ()
	{
		foreach (Host.Drawn d in Host.gui)
			if (d.text != "" || d.kind != "Box")
				Console.WriteLine (d.kind + " \"" + d.text.Replace ("\n", "\\n") + "\" " + d.rect);
		foreach (GUITexture t in Host.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<GUITexture> ()).Where (t => t.enabled)) {
			Rect r = t.screenRect;
			// y is flipped to count from the top, like the GUI rects printed above: r.y 36 with
			// height 80 prints as y 614.
			Console.WriteLine ("GUITexture \"" + t.name + "\" " + new Rect (r.x, Screen.height - r.y - r.height, r.width, r.height) + " alpha " + t.color.a.ToString ("0.##", CultureInfo.InvariantCulture));
		}
		Console.WriteLine ("lights on: " + string.Join (", ", Host.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<Light> ()).Where (l => l.enabled).Select (l => l.name)));
		if (Levels.player) {
			Drivetrain d = Levels.player.GetComponent<Drivetrain> ();
			Console.WriteLine ("vehicle " + Levels.player.transform.position + " heading " + Levels.player.transform.eulerAngles.y.ToString ("F0") + " speed " + d.velo.ToString ("F1") + " gear " + d.gear);
		}
		if (Levels.camera) {
			CarCameras c = Levels.camera.GetComponent<CarCameras> ();
			Console.WriteLine ("camera " + Levels.camera.GetComponent<CarCamerasController> ().i + " " + c.mycamera + " target " + (c.target ? c.target.name : "-"));
		}
	}
}
