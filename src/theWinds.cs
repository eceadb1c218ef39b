/*
 * Singleton root whose Update advances every detached aBreeze each frame; Run and Stop only set a
 * running flag.
 */
using UnityEngine;

public class theWinds : aRoot<theWinds>
{
	protected bool running;

	public static void Run()
	{
		main.running = true;
	}

	public static void Stop()
	{
		main.running = false;
	}

	protected void Update()
	{
		aBreeze.UpdateDetached();
	}
}
