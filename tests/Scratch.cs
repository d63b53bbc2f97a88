using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch
{
	readonly ITestOutputHelper o;
	public Scratch (ITestOutputHelper o) { this.o = o; }

	[Fact]
	public void free ()
	{
		Game.start ("free_mode");
		var cars = Host.scene.Where (g => g.GetComponent<controllerBotCar> () != null).ToList ();
		for (int n = 0; n < 40; n++) {
			o.WriteLine (n * 100 + " " + string.Join (" ", cars.Select (c => c.transform.position + " v" + c.GetComponent<Drivetrain> ().velo.ToString("F0") + " " + c.GetComponentInChildren<triger> ().street + "->" + c.GetComponent<MouseCarController> ().target_1.name)));
			Game.frames (100);
		}
		o.WriteLine (string.Join ("\n", Host.errors.Select(e => e.Substring(0, Math.Min(600, e.Length)))));
	}
}
