/*
 * Writes status1 and status2 from the save data, each after its Status1.Kind or Status2.Cheerful
 * text, as two lines of the label under GameController's statusDisplay.
 */
using UnityEngine;

public class CStatusString {

    //ステータス表示の文字を今のステータスに書き換える
    public static void CheckNowState()
    {
        GameObject statusDisplay = GameObject.Find("GameController").GetComponent<CUIIndicateController>().statusDisplay;
        statusDisplay.transform.FindChild("Camera/Anchor/Panel/statusLabel").GetComponent<UILabel>().text =
            Status1.Kind + " " + CSaveData.data.status1 + "\n" + Status2.Cheerful + " " + CSaveData.data.status2;
    }
}
