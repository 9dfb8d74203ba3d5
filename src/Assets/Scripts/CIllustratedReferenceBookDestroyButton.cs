/*
 * Sets this object's UIButtonMessage to call ButtonMethod on itself, which passes the press to
 * PressIllustratedReferenceBookButton on the CButtonController of the "GameController" object;
 * that component is looked up once and cached.
 */
using UnityEngine;

public class CIllustratedReferenceBookDestroyButton : MonoBehaviour {
    private CButtonController _buttonController;

    void Start() {
        GetComponent<UIButtonMessage>().target = gameObject;
        GetComponent<UIButtonMessage>().functionName = "ButtonMethod";
    }

    private void ButtonMethod() {
        buttonController.PressIllustratedReferenceBookButton();
    }

    private CButtonController buttonController {
        get {
            if (_buttonController == null) {
                _buttonController = GameObject.Find("GameController").GetComponent<CButtonController>();
            }
            return _buttonController;
        }
    }
}
