/*
 * Fades the object's material alpha from 1 to 0 using _Time.deltaTime, then destroys the
 * GameObject; Start sets up the required CObliqueProjector with 20 and a random value between 0.25
 * and 0.75.
 */
using UnityEngine;

[RequireComponent(typeof(CObliqueProjector))]

public class CBoneEffect : MonoBehaviour {


	public float speed = 0.5f;
	public float scaleSpeed = 0.05f;
	private float alpha;
	public Color newcolor;
	private CObliqueProjector _obliqueProjector;

	// Use this for initialization
	void Start () {
		alpha = 1f;
		obliqueProjector.Init(20f,Random.Range (0.25f,0.75f));
	}
	
	// Update is called once per frame
	void Update () {
		
		if (alpha > 0) {
			// With speed 0.5, each frame subtracts twice deltaTime, so the fade ends after about
			// 0.5 of accumulated deltaTime.
			alpha -= _Time.deltaTime * ( 1 / speed); 
		}else{
			alpha = 0;
			Destroy(this.gameObject);
		}

		// newcolor receives only the alpha; the rendered color keeps the material's own RGB.
		newcolor.a = alpha;

		this.renderer.material.color = new Color (this.renderer.material.color.r,this.renderer.material.color.g,this.renderer.material.color.b, alpha);

	}

	//--------------------------------------
	//
	//　プロパティ --------------------------
	//
	//--------------------------------------
	
	private CObliqueProjector obliqueProjector {
		get {return _obliqueProjector ?? (_obliqueProjector = GetComponent<CObliqueProjector>());}
	}
}
