/*
 * Runs the base Awake, picks direction 1 or -1 with equal odds, sets fixed radius and speeds and a
 * random widthRatio from 0.1 to 1, and then runs the base Start.
 */
using UnityEngine;

public class CCoinCircumferenceEffect : CCircumferenceEffect {
	// Use this for initialization
	void Start () {
        base.Awake();
        int random = UnityEngine.Random.Range(0, 2);
        if (random == 0) { direction = 1; }
        else if (random == 1) { direction = -1; } 
        else { Debug.Log("error:CCoinCircumferenceEffect"); }

        radius = 100;
        scaleSpeed = 0.005f;
        angleSpeed = 0.05f;
        widthRatio = UnityEngine.Random.Range(0.1f, 1f);

        base.Start();
	}
	
}
