/*
 * Drives the fever-finish banner. It sizes itself to the full 320 width and a third of the 480
 * height, then slides downward. After dropping to -280 it pauses once, then resumes sliding and
 * destroys its object below -800.
 */
using UnityEngine;

public class CFeverFinishString : MonoBehaviour {

	private const float screenWidth = 320;
	private const float screenHeight = 480;

	//消えゆくスピード
	private const float speedX = 10.5f;
	private const float speedY = 5.5f;

	private float frame = 0;


	private bool moveFlg = true;
	private bool stopFlg = true;

	// Use this for initialization
	void Start () {

		float width = screenWidth;
		float height = screenHeight / 3;

		transform.localScale = new Vector3 ( width, height, 1);

		float posY = height*2;
		transform.localPosition = new Vector3 (width/2, posY, 0);

	}
	
	// Update is called once per frame
	void Update () {

		if (moveFlg == true) {

			//徐々にスライディング
			transform.localPosition = new Vector3 (transform.localPosition.x,
			                                       transform.localPosition.y - speedY/ _FPS.frameRate,
			                                       transform.localPosition.z);

			if (transform.localPosition.y <= -280)
			{
				// stopFlg is cleared together with moveFlg and is not set again, so the pause
				// happens only once; afterwards the banner keeps sliding to the destroy threshold.
				if (stopFlg == true)
				{
					stopFlg = false;
					moveFlg = false;
					//ここで止める
				}
			}
		
		}else{

				// Each update adds 1/_FPS.frameRate, so the pause lasts just over 60 × frameRate
				// updates before motion resumes.
				frame += 1.0f/ _FPS.frameRate;
				if (frame > 1*60)
				moveFlg = true;
		
		}

		if (transform.localPosition.y <= -800) {

			Object.Destroy(this.gameObject);
			Destroy (this);
		}

	}
	

}
