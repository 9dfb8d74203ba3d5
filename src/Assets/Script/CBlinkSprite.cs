/*
 * While blinkFlg is true, the UISprite pulses darker and back by subtracting blink from its
 * original RGB and keeping its alpha. Each frame blink rises by 0.05 until it reaches 0.5, then
 * falls back to 0, and the cycle repeats.
 */
using UnityEngine;

public class CBlinkSprite : MonoBehaviour {

	private UISprite _sprite;
	private bool _blinkFlg;

	private bool blinkSign;
	private float blink;
	private const float blinkSpeed = 0.05f;

	/// <summary>
	/// An r of -1 means the original color hasn't been captured yet; originColor copies the
	/// sprite's color the first time it is read.
	/// </summary>
	private Color _originColor = new Color (-1,0,0,0);
	
	// Update is called once per frame
	void Update () {
		if (blinkFlg) {
			Blink ();
		}
	}

	private void Blink () {
		if (!blinkSign) {
			blink += blinkSpeed;
		} else {
			blink -= blinkSpeed;
		}
		
		if (blink >= 0.5f) {
			blinkSign = true;
		}
		if (blink <= 0) {
			blinkSign = false;
		}

		sprite.color = new Color (originColor.r - blink, originColor.g - blink, originColor.b - blink, originColor.a);
	}

	public bool blinkFlg {
		set{_blinkFlg = value;}
		get{return _blinkFlg;}
	}


	private UISprite sprite{get{return _sprite ?? (_sprite = GetComponent<UISprite>());}}
	private Color originColor {get {if (_originColor.r == -1) {_originColor = new Color (sprite.color.r, sprite.color.g,sprite.color.b,sprite.color.a);} return _originColor;}}

}
