/*
 * Animates an item sprite through its required CSpriteSheet. Start defines a single looping
 * animation in slot 0 and selects it, and ChangeAnimation later selects a slot by the numeric
 * value of a PlayerState.
 */
using UnityEngine;

[RequireComponent(typeof(CSpriteSheet))]

public class CItemAnimationController : MonoBehaviour {


    CSpriteSheet _spriteSheet;
    CSpriteSheet spriteSheet {
        get {
            if(_spriteSheet == null) {
                _spriteSheet = GetComponent<CSpriteSheet>();
            }
            return _spriteSheet;
        }
    }

	// Use this for initialization
	public void Start () {
        spriteSheet.AnimationNum = 1;
        // Slot 0 holds the only animation defined here, and it is selected straight away so the
        // sprite starts in a known state.
        spriteSheet.myAnimation[0] = new MyAnimation(0, 0, 2, 1, true);
        //スプライトの初期状態を、空に設定
        spriteSheet.SetAnimation(0);
	}

    public void ChangeAnimation(PlayerState state) {
        // The enum value is cast directly to the slot number, so PlayerState values map to
        // CSpriteSheet slots by their number.
        spriteSheet.SetAnimation((byte)state);
    }
}
