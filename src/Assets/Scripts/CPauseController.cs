/*
 * Global pause switch: StartPause and StopPause only set or clear the public pauseFlg, and nothing
 * here stops time or physics.
 */
using UnityEngine;

public static class CPauseController {
	
	private static Rigidbody oldRigidbody;
	
	public static bool pauseFlg = false;


	public static void StartPause()
	{
		pauseFlg = true;
	}

	public static void StopPause()
	{
		pauseFlg = false;
	}
}
