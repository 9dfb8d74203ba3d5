/*
 * Adds a delta to status1 or status2 in the save data, clamped to −100..100 (95 + 10 gives 100).
 * It rewrites the status label after each change and on Start.
 */
using UnityEngine;

public class CStatusController : MonoBehaviour {

    private const int statusMax = 100;          //ステータスの上限（下限は-100）

    void Start () {
        CStatusString.CheckNowState();
    }

    public void AddStatus1(int val)
    {
        CSaveData.data.status1 = Mathf.Clamp(CSaveData.data.status1 + val, -statusMax, statusMax);
        CStatusString.CheckNowState();
    }

    public void AddStatus2(int val)
    {
        CSaveData.data.status2 = Mathf.Clamp(CSaveData.data.status2 + val, -statusMax, statusMax);
        CStatusString.CheckNowState();
    }
}
