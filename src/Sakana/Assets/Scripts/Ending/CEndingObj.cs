/*
 * Holds the finish flag that an ending sets when it is done and its controller polls.
 */
using UnityEngine;

public class CEndingObj : MonoBehaviour {

    private bool finishFlg;

    public bool FinishFlg
    {
        get
        {
            return finishFlg;
        }
        set
        {
            finishFlg = value;
        }
    }
}
