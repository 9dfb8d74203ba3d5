/*
 * True only on the frame the first touch or the left mouse button goes down.
 */
using UnityEngine;

// タッチ（クリック）し始めたかどうか
public class CTouch {

	public static bool checkTouch()
	{
		return (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0);
	}
}
