using UnityEngine;

/// <summary>
/// Start and Update are empty, so attaching this component does no per-frame work.
/// </summary>
public class CGetCoin : MonoBehaviour {
	const float blinkFrame = 60;

	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
	}
}
