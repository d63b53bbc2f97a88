/*
 * Static fields that hold state shared between scripts for the whole run. Because they are static,
 * they keep their values when Unity loads another scene. Of these, sportCar reads and writes
 * menu_level, and it sets menu_3 and load when the level picker is used.
 */
using UnityEngine;

public class ApplicationModel : MonoBehaviour {

	public static bool windows = true;
	public static int windowWidth = 1024;
	public static int windowHeight = 768;

	public static string username = "";
	
	public static int special = 0;
	public static string objectForModel = "";
	public static string color = "";
	public static string disks = "";
	public static string collider = "";
	public static string wing = "";
	public static bool one = false;
	public static bool overall = false;
	public static bool over = false;
	public static bool one1 = false;
	public static bool overall1 = false;
	public static bool over1 = false;
	/// <summary>
	/// sportCar treats this as its screen state: 1 is the start menu, 2 is driving, 3 is the end
	/// screen and 4 is the level picker.
	/// </summary>
	public static int menu_level = 1;
	public static int control = 0;
	public static bool menu_3 = true;
	public static bool load = false;

	public static bool load_main = false;

	public static string body="Yellow";
	public static string end_name="Black";

	public static bool update = false;
	public static float angle_between_mini = 0;
	public static float distance_to_mini = 0;
	public static bool create_new_car = false;
	public static bool isInit = false;
	public static bool third_cam = false;
	public static int free_or_not = 0;
	public static bool show_wheel = true;


}
