/*
 * Feeds CInteractiveGauge the saved status1, with 100 as its maximum.
 */
using UnityEngine;

//status1のゲージ
public class CStatusGauge : CInteractiveGauge {

    void Update () {
        SuperUpdate();
    }

    //今の値ですぐに表示し直す
    public new void Reload() {
        // Hides the base Reload, so a call through a base-class reference skips this line.
        value = target();
        base.Reload();
    }

    protected override int target() {
        return CSaveData.data.status1;
    }

    protected override int maxValue() {
        return 100;
    }
}
