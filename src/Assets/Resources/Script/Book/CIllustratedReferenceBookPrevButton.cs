/*
 * Drives the previous button on the illustrated reference book screen. A click plays sound effect
 * 11 and moves the shared static CIllustratedReferenceBookController.index back to the previous
 * cat whose catGetFlg is set, wrapping below 0 to the last slot. It then sets that cat's
 * illustratedReferenceBookFlg entry and passes the index to the grandparent's Sprite atlas, its
 * CNGUIAnimation and the controller's Reload. Each component is found on first use and then
 * cached.
 */
using UnityEngine;

public class CIllustratedReferenceBookPrevButton : MonoBehaviour {
    CButtonController _buttonController;
    CButtonController buttonController {
        get {
            // The lookup runs by name the first time this property is read, so a scene without an
            // object called GameController fails at the first click.
            if(_buttonController == null) {
                _buttonController = GameObject.Find("GameController").GetComponent<CButtonController>();
            }
            return _buttonController;
        }
    }
    CIllustratedReferenceBookController _illustratedReferenceBoolController;
    CIllustratedReferenceBookController illustratedReferenceBoolController {
        get {
            if(_illustratedReferenceBoolController == null) {
                _illustratedReferenceBoolController = GameObject.Find("GameController").GetComponent<CIllustratedReferenceBookController>();
            }
            return _illustratedReferenceBoolController;
        }
    }
    CNGUIAnimation _nguiAnimation;
    CNGUIAnimation nguiAnimaiton {
        get {
            // The animated cat sprite is a child named Sprite under this button's grandparent.
            if(_nguiAnimation == null) {
                _nguiAnimation = transform.parent.parent.FindChild("Sprite").GetComponent<CNGUIAnimation>();
            }
            return _nguiAnimation;
        }
    }
    UISprite _uiSprite;
    UISprite uiSprite {
        get {
            if(_uiSprite == null) {
                _uiSprite = transform.parent.parent.FindChild("Sprite").GetComponent<UISprite>();
            }
            return _uiSprite;
        }
    }
	// Use this for initialization
	void Start () {
        // Points the NGUI UIButtonMessage at ButtonMethod on this same object, so the click is
        // wired up in code.
        GetComponent<UIButtonMessage>().target = this.gameObject;
        GetComponent<UIButtonMessage>().functionName = "ButtonMethod";
        transform.FindChild("Background").GetComponent<UISprite>().spriteName = "imgPrevButton";
	}

    /// <summary>
    /// ボタンの行動を記述
    /// </summary>
    void ButtonMethod() {
        SoundManager.Instance.PlaySE(11);
        // Always steps back at least once, then keeps stepping until it reaches a cat whose
        // catGetFlg is true. For example, with flags [T,F,T] and index 0, it goes to -1, wraps to
        // 2 and stops there. A lone set flag brings it back round to the same cat.
        while(true) {
            CIllustratedReferenceBookController.index--;
            if(CIllustratedReferenceBookController.index < 0) {
                CIllustratedReferenceBookController.index = CSaveData.data.catGetFlg.Length - 1;
            }
            if(CSaveData.data.catGetFlg[CIllustratedReferenceBookController.index]) {
                CSaveData.data.illustratedReferenceBookFlg[CIllustratedReferenceBookController.index] = true;
                break;
            }
        }
        // Index 2 loads the "cat2" atlas, and the animation and the controller are given the same
        // index.
        uiSprite.atlas = CAtlasRepository.GetAtlas("cat" + CIllustratedReferenceBookController.index);
        nguiAnimaiton.catIndex = CIllustratedReferenceBookController.index;
        illustratedReferenceBoolController.Reload(CIllustratedReferenceBookController.index);
    }
}
