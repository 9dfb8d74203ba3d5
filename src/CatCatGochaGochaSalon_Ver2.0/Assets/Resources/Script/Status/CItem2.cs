/*
 * An item pickup that sets expNum to 1 after Init, and spawns item-get effect 1 at its local
 * position when destroyed.
 */
using UnityEngine;

public class CItem2 : CCoin {

	// Use this for initialization
	void Start () {
        Init();
        expNum = 1;
	}
    void Destroy() {

        GameObject.Find("GameController").GetComponent<CItemGetEffectGenerator>().Generate(1, transform.localPosition);

        base.Destroy();
    }
}
