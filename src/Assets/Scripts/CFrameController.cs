/*
 * Holds a static pause flag, cleared on Start and set by StartPause and StopPause.
 */
using UnityEngine;

public class CFrameController : MonoBehaviour 
{
	public static bool pauseFlg = false;

	void Start () {
		pauseFlg = false;
	}
	
	// ポーズしたら処理を止める
	void StartPause() {
		pauseFlg = true;
	}
	void StopPause() {
		pauseFlg = false;
	}
}
