/*
 * Pauses play while a stone-hit effect runs and clears the field when it ends. StartEffect
 * releases and disables the drag input and sets timeScale to 0. Update polls the base class's
 * isFinish, then restores drag and timeScale and destroys the active objects tagged coin, stone,
 * dropGenerator, item1 or item2.
 */
using UnityEngine;

public class CHitStoneEffectController : CEffectController {

    private void Update() {
        if (isFinish()) {
            FinishEffect();
        }
    }

    public override void StartEffect() {
        DragScript drag = GameObject.FindWithTag("dragCollider").GetComponent<DragScript>();
        // OnMouseUp is called before the script is disabled so the drag script can end a drag in
        // progress.
        drag.OnMouseUp();
        drag.enabled = false;
        base.StartEffect();
        Time.timeScale = 0f;
    }

    private void FinishEffect() {
        GameObject.FindWithTag("dragCollider").GetComponent<DragScript>().enabled = true;
        Time.timeScale = 1f;

        GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");
        foreach(GameObject g in coins) {
            Destroy(g);
        }
        GameObject[] stones = GameObject.FindGameObjectsWithTag("stone");
        foreach(GameObject g in stones) {
            Destroy(g);
        }
        GameObject[] generators = GameObject.FindGameObjectsWithTag("dropGenerator");
        foreach(GameObject g in generators) {
            Destroy(g);
        }
        GameObject[] item1 = GameObject.FindGameObjectsWithTag("item1");
        foreach(GameObject g in item1) {
            Destroy(g);
        }
        GameObject[] item2 = GameObject.FindGameObjectsWithTag("item2");
        foreach(GameObject g in item2) {
            Destroy(g);
        }
    }
}
