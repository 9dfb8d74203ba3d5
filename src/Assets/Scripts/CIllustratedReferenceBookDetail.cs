/*
 * Caches, on first access, the CButtonController found on the object named "GameController"
 * through a private getter.
 */
using UnityEngine;

public class CIllustratedReferenceBookDetail : MonoBehaviour {

    private CButtonController _buttonController;

    void Update () {
	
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
