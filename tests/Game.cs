using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts a level the way the example does and plays it as a player would.
static class Game
{
	static Game () { Levels.register (); }

	// What the game printed since the level started (Debug.Log, print, the ad lines).
	public static StringWriter printed;

	public static void start (string level, bool menu = false, int free_or_not = 0)
	{
		System.Console.SetOut (printed = new StringWriter ());
		Host.reset ();
		PlayerPrefs.DeleteAll ();
		Random.InitState (7);
		ApplicationModel.menu_3 = menu;
		ApplicationModel.menu_level = 1;
		ApplicationModel.load = false;
		ApplicationModel.update = false;
		ApplicationModel.free_or_not = free_or_not;
		free_mode_controller.show_main = false;
		sportCar.show_menu = false;
		seven.show_menu = false;
		Host.load (level);
		Host.step ();
	}

	public static Host.Drawn drawn (string text) => Host.gui.LastOrDefault (d => d.text == text);
	public static bool shows (string text) => drawn (text) != null;

	public static void tap (string text)
	{
		Host.Drawn d = drawn (text);
		Assert.True (d != null, "nothing shows " + text);
		Host.tap (d.rect.center.x, d.rect.center.y);
		Host.step ();
	}

	// A touch on the touch button (GUITexture) NAME, held for the given frames.
	public static void hold_texture (string name, int frames)
	{
		Rect r = find (name).GetComponent<GUITexture> ().screenRect;
		Host.hold (r.center.x, Screen.height - r.center.y);
		Host.step (frames);
		Host.release ();
		Host.step ();
	}

	public static void tap_texture (string name)
	{
		Rect r = find (name).GetComponent<GUITexture> ().screenRect;
		Host.tap (r.center.x, Screen.height - r.center.y);
		Host.step ();
	}

	public static void frames (int n) => Host.step (n);
	public static void enter (string name) => Program.contact (name, "OnTriggerEnter");
	public static void exit (string name) => Program.contact (name, "OnTriggerExit");
	public static void hit (string name) { Program.contact (name, "OnCollisionEnter"); Program.contact (name, "OnCollisionStay"); }

	// Turns the wheel by the finger: from its top to the left (+90) or to the right (-90).
	public static void wheel (float to_x)
	{
		Host.hold (280, 250);
		Host.step ();
		Host.move (to_x, 390);
		Host.step ();
	}

	public static GameObject find (string name) => Host.scene.FirstOrDefault (g => g.name == name);
	public static Drivetrain drivetrain => Levels.player.GetComponent<Drivetrain> ();
}
