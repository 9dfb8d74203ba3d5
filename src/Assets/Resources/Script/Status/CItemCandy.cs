using UnityEngine;

public class CItemCandy : CCoin {

	// Use this for initialization
	void Start () {
        Init();
        // Assigned after Init(), so it replaces any value Init gives expNum.
        expNum = 2;
	}

    void Destroy() {

        base.Destroy();
    }
}
