/*
 * Removes its game object once a counter, growing by 1/_FPS.frameRate each Update, reaches
 * DestroyFrame.
 */
using UnityEngine;

public class CCoinEffect : MonoBehaviour {

    private const float DestroyFrame = 60;
    private float frame;

	
	// Update is called once per frame
	void Update () {
        frame+= 1f/_FPS.frameRate;
        if (frame >= DestroyFrame)
        {
            Destroy(gameObject);
            Destroy(this);
        }
	}
}
