/*
 * Fades the object's material alpha from 1 over speed seconds while growing its x and y scale,
 * then destroys it.
 */
using UnityEngine;

public class CHitEffect : MonoBehaviour
{
	float alpha;
	[SerializeField]
	Color newcolor = new Color();
	[SerializeField]
	float speed = 0.5f;
	[SerializeField]
	float scaleSpeed = 0.05f;

	void Start () 
	{
		alpha =1;
	}
	
	void Update () 
	{
		if( alpha > 0 ) {
			// Example: a speed of 0.5 removes 2 alpha per second, so the fade takes half a second.
			alpha -= _Time.deltaTime * ( 1.0f / speed );
		}
		else {
			alpha = 0;
			Object.Destroy(this.gameObject);
		}

		// αへの加算
		newcolor.a = alpha;
		
		renderer.material.color = new Color( renderer.material.color.r,
		                                     renderer.material.color.g,
		                                     renderer.material.color.b,
		                                     alpha);
		// Growth is scaleSpeed/frameRate per frame and does not depend on deltaTime.
		transform.localScale = new Vector3( transform.localScale.x + scaleSpeed / _FPS.frameRate, 
		                                    transform.localScale.y + scaleSpeed / _FPS.frameRate,
		                                    transform.localScale.z );
	}
}
