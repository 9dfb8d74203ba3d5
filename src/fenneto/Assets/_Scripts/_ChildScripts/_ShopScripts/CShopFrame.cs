/*
 * Per-frame behaviour of one shop entry. It starts the entry's slide-in after a delay set by
 * animTurnNum. Once the game reaches the afterEnding state, it tints the purchase button: blinking
 * while the saved money covers the price, dark when it does not, and plain after the entry is
 * pressed. All tints are computed from the original button colour, which is captured on first use.
 */
using UnityEngine;

public class CShopFrame : MonoBehaviour
{
		/// <summary>
		/// -1 means no start animation is pending; any other value is this frame's turn in the
		/// staggered entry.
		/// </summary>
		public int animTurnNum = -1;
		private const float speed = 10;
		private const float animStartFrame = 15;

		public bool fadeInFlg;
		public float frame;

		/// <summary>
		/// A red channel of -1 marks the original colour as not yet captured; see originColor.
		/// </summary>
		private Color _originColor = new Color (-1, 0, 0, 0);

		private bool blinkSign;
		private const float blinkSpeed = 0.02f;

		public bool pressedFlg;

		private float blink;

		private UISprite _sprite;
		private CProgressController _progressController;
		public int price{ get; set; }

		public int num { get; set; }

		public byte itemType { get; set; }

		public GameObject itemIcon{ get; set; }

		public GameObject purchaseButton { get; set; }

		public GameObject item{ get; set; }

		public GameObject priceTag{ get; set; }

		public int number = -1;

		void Update ()
		{
				if (animTurnNum != -1) {
						// Each Update adds 1/_FPS.frameRate, and the start animation fires once
						// the total reaches 15 times the turn number. For example, turn 2 waits
						// until 30, while turn 0 fires on the first Update. The turn then resets
						// to -1 so it fires once.
						frame += 1 / _FPS.frameRate;
			
						if (frame >= animStartFrame * animTurnNum) {
								GetComponent<CShopStartAnimation> ().StartAnimation ();
								animTurnNum = -1;
								frame = 0;
								SoundManager.Instance.PlaySE (16);
						}
				}

				if (progressController.nowState >= progress.afterEnding) {
						if (!pressedFlg) {
								if (CheckPressAble ()) {
										Blink ();
								} else {
										isDark = true;
								}
						} else {

								isDark = false;
						}
				}
		}

		private void Blink ()
		{
				// blink rises by 0.02 per call up to 0.5, then falls back to 0, taking about 25
				// calls each way. It is subtracted from each RGB channel so the button pulses
				// darker and back, with alpha kept.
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
		
				sprite.color = new Color (
			originColor.r - blink,
			originColor.g - blink,
			originColor.b - blink,
			originColor.a);
		}

		private bool isDark {
				set {
						if (!value) {
				sprite.color = originColor;
						} else {
								// Dark means a fixed 0.7 subtracted from each channel of the
								// original colour.
								sprite.color = new Color(
							originColor.r - 0.7f,
							originColor.g - 0.7f,
							originColor.b - 0.7f, 
							originColor.a);
						}
				}
		}

		private bool CheckPressAble ()
		{
				if (CSaveData.data.money >= price) {
						return true;
				} else {
						return false;
				}
		}

		private UISprite sprite {
				get {
						return _sprite ?? (_sprite  =  transform.FindChild ("purchaseButton/Background").GetComponent<UISprite> ());
				}
		}

		private CProgressController progressController {
				get {
						return _progressController ?? (_progressController = GameObject.Find ("GameController").GetComponent<CProgressController> ());
				}
		}

		Color originColor {
				get {
						// The first read copies the sprite's current colour. Blink and isDark read
						// it before they tint, so the copy is of the untinted colour.
						if (_originColor.r == -1) {
								_originColor = new Color (sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a);
						}

						return _originColor;
				}
		}
}
