/*
 * Routes this NGUI button's click to ButtonMethod, which advances the CNGUIAnimation on the
 * "Sprite" child of the button's grandparent; that component is looked up on first click and
 * cached.
 */
using UnityEngine;

public class CIllustratedReferenceBookAnimationButton : MonoBehaviour {
    private CNGUIAnimation _nguiAnimaiton;

    void Start() {
        GetComponent<UIButtonMessage>().target = gameObject;
        GetComponent<UIButtonMessage>().functionName = "ButtonMethod";
    }

    private void ButtonMethod() {
        nguiAnimaiton.AddAnimationindex();
    }

    CNGUIAnimation nguiAnimaiton {
        get {
            if (_nguiAnimaiton == null) {
                _nguiAnimaiton = transform.parent.parent.FindChild("Sprite").GetComponent<CNGUIAnimation>();
            }
            return _nguiAnimaiton;
        }
    }
}
