/*
 * Animates one fever banner half. Its tag places it just past the right or left side of a 320×480
 * layout. It slides horizontally until its edge meets the center at x 160, holds there, then rises
 * and destroys its object.
 */
using UnityEngine;

public class CFeverString : MonoBehaviour {

	private const float screenWidth = 320;
	private const float screenHeight = 480;
	
	//スライドインスピード
	private const float speedX = 10.5f;
	
	//消えゆくスピード
	private const float speedY = 25.5f;

	float frame = 0;


	// Use this for initialization
	void Start () {

		float width = 160;
		float height = 160;
		
		transform.localScale = new Vector3 ( width, height, 1);

		// With height 160, y starts at -240; a right banner starts at x 480 and a left one at
		// -160.
		float posY = -height*1.5f;
		
		
		//左右に応じて出現位置を変更
		if ( transform.tag == "right" ){
			
			transform.localPosition = new Vector3(screenWidth + width , posY , 0);
			
		}else if ( transform.tag == "left" ){
			transform.localPosition = new Vector3( -width , posY , 0 );
		}
	}
	
	// Update is called once per frame
	void Update () {

		float posX = 160.0f;
		float scale = transform.localScale.x / 2.0f;

		// scale is half the width (80), so a right banner stops at x 240 and a left one at 80,
		// each touching the center line.
		if (transform.localPosition.x > posX + scale) {

			//フィーバー中のみ変化処理
			{
				//徐々にスライディング
				float newPosX = transform.localPosition.x - speedX/ _FPS.frameRate;
				
				
				// Clamping makes the last step land exactly on the resting x.
				if (newPosX <= posX + scale){
					newPosX = posX + scale;
				}
				
				transform.localPosition = new Vector3 (newPosX,
				                                       transform.localPosition.y ,
				                                       transform.localPosition.z );
			}

			
		}else{
			if (transform.localPosition.x < posX -scale){

				//フィーバー中のみ変化処理

					//徐々にスライディング
					float newPosX = transform.localPosition.x + speedX/ _FPS.frameRate;
						
					
					if (newPosX >= posX - scale){
						newPosX = posX - scale;
					}
					
					transform.localPosition = new Vector3 (newPosX,
					                                       transform.localPosition.y ,
					                                       transform.localPosition.z );
				
			}else{
				// frame adds 1/_FPS.frameRate per update, so the banner rests until frame reaches
				// 90. It then climbs by speedY/_FPS.frameRate per update and is destroyed at y
				// 500.
				frame += 1.0f/_FPS.frameRate;
					if (frame >= 1.5f*60){
					//フィーバー中のみ変化処理
							
						//徐々にスライディング
						transform.localPosition = new Vector3 (transform.localPosition.x,
						                                       transform.localPosition.y + speedY/ _FPS.frameRate,
						                                       transform.localPosition.z);
						
						
					                                  
					}

				if (transform.localPosition.y >= 500) {
					Object.Destroy(this.gameObject);
					Destroy(this);
				}
			

			}

		}

	}
}
