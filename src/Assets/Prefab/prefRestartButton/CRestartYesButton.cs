/*
 * Points this object's UIButtonMessage at the spawned "prefRestartButton(Clone)" object so a press
 * calls its PressRestartYesButton.
 */
using UnityEngine;

public class CRestartYesButton : MonoBehaviour {
	private void Start () {
		GetComponent<UIButtonMessage>().target = GameObject.Find ("prefRestartButton(Clone)");
		GetComponent<UIButtonMessage>().functionName = "PressRestartYesButton";
	}
}
