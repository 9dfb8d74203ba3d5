/*
 * Adds a CBlink component to the active object named "player" on start, then destroys its own
 * object once that component is gone, so its lifetime follows the blink.
 */
using UnityEngine;

public class CHitStoneEffect : MonoBehaviour {
    private GameObject _player;

    private void Start() {
        player.AddComponent(typeof(CBlink));
    }

    private void Update() {
        if (!player.GetComponent<CBlink>()) {
            Destroy(gameObject);
            Destroy(this);
        }
    }

    private GameObject player {
        get {
            if (!_player) {
                _player = GameObject.Find("player");
            }
            return _player;
        }
    }
}
