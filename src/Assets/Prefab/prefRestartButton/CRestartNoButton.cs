/*
 * Points this object's UIButtonMessage at the spawned "prefRestartButton(Clone)" object so a press
 * calls its PressRestartNoButton.
 */
using UnityEngine;

public class CRestartNoButton : MonoBehaviour {
	private void Start () {
		GetComponent<UIButtonMessage>().target = GameObject.Find ("prefRestartButton(Clone)");
		GetComponent<UIButtonMessage>().functionName = "PressRestartNoButton";
	}
}
