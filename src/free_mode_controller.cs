using UnityEngine;

public class free_mode_controller : MonoBehaviour {

	// true while free mode shows its own menu; the wheel is drawn only while it is false.
	public static bool show_main = false;

}
