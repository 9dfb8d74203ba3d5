/*
 * Abstract bar gauge whose x scale follows target() over maxValue(); subclasses call SuperUpdate
 * each frame. A change in the target recomputes the ratio, then Animation eases the drawn width
 * toward it while Blink can darken the sprite.
 */
using UnityEngine;

public abstract class CGauge : MonoBehaviour
{
	private Color originColor;
	private Vector3 maxScale;
	protected int value = 0;
	protected int targetValue = 0;
	private float ratio = 0f;
	private float oldRatio = 0f;

	protected float blinkSpeed = 0.05f;
	private float animSpeed = 0.01f;

	UISprite _sprite = null;
	UISprite sprite {
		get { return _sprite ?? ( _sprite = this.GetComponent<UISprite>() );}
	}
	
	bool _blinkFlg = false;
	bool blinkFlg {
		get { return _blinkFlg; }
		set { _blinkFlg = value; }
	}
	bool blinkSign = false;
	float blink = 0f;

	abstract protected int target();
	abstract protected int maxValue();


	protected void Awake() {
		maxScale = this.transform.localScale;
		originColor = new Color( sprite.color.r , sprite.color.g , sprite.color.b, sprite.color.a);
	}
	protected void SuperUpdate() { 
		if( value != target() ) {
			value = target();
			UpdateGauge();
		}

		Animation();
		Blink();
	}   

	/// <summary>
	/// maxValue must be nonzero; a zero makes the ratio infinite or NaN.
	/// </summary>
	private void CalcRatio() { ratio = (float)value / (float)maxValue(); }

	protected void Animation() {
		if( oldRatio < ratio ) {
			// Moves 0.01 of the full width per call, so a change from 0.5 to 0.8 takes 30 calls.
			oldRatio += animSpeed;
			if( oldRatio >= ratio ) oldRatio = ratio;
		}
		else if( oldRatio > ratio ) {
			oldRatio -= animSpeed;
			if( oldRatio <= ratio ) oldRatio = ratio;
		}		

		this.transform.localScale = new Vector3( maxScale.x * oldRatio, maxScale.y, maxScale.z );
	}

	/// <summary>
	/// スプライトのサイズ更新
	/// </summary>
	protected void UpdateGauge() {

		// アニメーション
		if( oldRatio != ratio ) 	this.transform.localScale = new Vector3( maxScale.x * ratio, maxScale.y, maxScale.z );
		oldRatio = ratio;
		// oldRatio is set to the ratio still in effect, so the animation starts from there and
		// moves toward the new one.
		CalcRatio();
	}

	protected void Blink() {
		if( blinkFlg ) {
			if( blinkSign == false ) {
				blink += blinkSpeed / _FPS.frameRate;
			}
			else {
				blink -= blinkSpeed / _FPS.frameRate;
			}
			// blink swings between 0 and 0.5 and is subtracted from each colour channel; at
			// 0.05/60 per call, one half-cycle takes 600 calls.
			if( blink >= 0.5f ) {
				blinkSign = true;
			}
			if( blink <= 0f ) {
				blinkSign = false;
			}

			sprite.color = new Color( originColor.r - blink, 
			                          originColor.g - blink, 
			                          originColor.b - blink,
			                          originColor.a );
		}
	}
	
	public void StartBlink() { blinkFlg = true; }
	public void StopBlink() { 
		blinkFlg = false; 
		sprite.color = new Color( originColor.r, originColor.g, originColor.b, originColor.a );
	}


}
