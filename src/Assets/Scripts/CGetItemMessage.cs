/*
 * Shows a cat comment sprite that starts at the player's screen position, circles through
 * CCircumferenceEffect with a random spin direction and width, is tinted randomly in fever mode,
 * and fades out before destroying itself.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class CGetItemMessage : CCircumferenceEffect {

	UISprite sprite;

	/// <summary>
	/// The static caches are shared by all instances; the ! test finds the object again once the
	/// cached one has been destroyed.
	/// </summary>
	static Transform _catTransform = null;
	Transform catTransform {
		get {
			if( !_catTransform ) _catTransform = GameObject.Find("player").transform;
			return _catTransform;
		}
	}

	static CFeverModeController _feverModeController = null;
	CFeverModeController feverModeController {
		get {
			if( !_feverModeController ) _feverModeController = GameObject.Find("GameController").GetComponent<CFeverModeController>();
			return _feverModeController;
		}
	}

	float frame;

	void Start () {

		// 猫の座標をスクリーン座標に変換してしてそこを中心に回転
		Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint( catTransform.position );
		// Screen coordinates are shifted by half the screen so the origin is the centre, then
		// raised by 30.
		this.transform.localPosition = new Vector3( screenPos.x - Screen.width / 2,
		                                            screenPos.y - Screen.height / 2 + 30,
		                                            1 );
		
		sprite = this.GetComponent<UISprite>();
		if( feverModeController.feverFlg == true ) {
			sprite.color = new Color( Random.Range( 0.0f, 1.0f ),
			                          Random.Range( 0.0f, 1.0f ),
			                          Random.Range( 0.0f, 1.0f ) );
		}

		Awake();


		// ランダムで正か負にしてエフェクトの回転方向を変える
		int randomSign = Random.Range( 0, 2 );
		if( randomSign == 0 ) {
			direction = 1.0f;
		}
		else if( randomSign == 1 ) {
			direction = -1.0f;
		}
		else {
			Debug.Log( "error:CCoinCircumferenceEffect" );
		}

		//回転の半径・拡大縮小速度・回転速度を変える
		this.radius = 100;
		this.scaleSpeed = 0.005f;
		this.angleSpeed = 0.03f;
		this.widthRatio = Random.Range( 0.1f, 1.0f );

		base.Start();
	}

	void Update () {
		base.Update();

		frame += _FPS.frameRate;

		// Alpha drops 0.01 per frame, so a message starting at 1 lasts about 100 frames.
		sprite.alpha = sprite.alpha - 0.01f;
		
		if( sprite.alpha <= 0 ) {
			Destroy( this.gameObject );
			Destroy( this );
		}
	}
}
