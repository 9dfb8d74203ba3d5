/*
 * Keeps the counts of the two items in the shared save data. Start fills their display names and
 * the addItem delegate table, so callers can use addItem[i] for item i once Start has run. The add
 * methods clamp each count to the range 0 to 999. The use methods apply an item's effect through
 * CStatusController and take one from its count.
 */
using UnityEngine;

public delegate void OneParamMethod(int val);


public class CItemController : MonoBehaviour {
    /// <summary>
    /// Sets the length of itemName and addItem. Slot i of each refers to CSaveData.data.itemNum[i].
    /// </summary>
    public const byte ItemNum = 2;
    const int item2Max = 999;
    const int item1Max = 999;
    public string[] itemName;
    CStatusController statusController;
    public OneParamMethod[] addItem;
	// Use this for initialization
	void Start () {
        statusController = GameObject.Find("GameController").GetComponent<CStatusController>();
        itemName = new string[ItemNum];
        itemName[0] = "さかな";
        itemName[1] = "とりにく";
        addItem = new OneParamMethod[ItemNum];
        addItem[0] = new OneParamMethod(AddItem1);
        addItem[1] = new OneParamMethod(AddItem2);
	}
    /// <summary>
    /// val may be negative. The sum is clamped, so 995 plus 10 gives 999, and 3 minus 5 gives 0.
    /// </summary>
    public void AddItem1(int val) {
        CSaveData.data.itemNum[0] += val;
        if(CSaveData.data.itemNum[0] < 0) {
            CSaveData.data.itemNum[0] = 0;
        }
        else if(CSaveData.data.itemNum[0] > item1Max) {
            CSaveData.data.itemNum[0] = item1Max;
        }
    }
    public void AddItem2(int val) {
        CSaveData.data.itemNum[1] += val;
        if(CSaveData.data.itemNum[1] < 0) {
            CSaveData.data.itemNum[1] = 0;
        }
        else if(CSaveData.data.itemNum[1] > item2Max) {
            CSaveData.data.itemNum[1] = item2Max;
        }
    }
    /// <summary>
    /// Adds 30 to status 1 and 1 less to status 2 through the status controller that Start found,
    /// then decrements the count.
    /// </summary>
    public void UseItem1() {
        statusController.AddStatus1(30);
        statusController.AddStatus2(-1);
        CSaveData.data.itemNum[0]--;
    }
    /// <summary>
    /// Subtracts 1 from status 1, adds 3 to status 2, then decrements item 2's count.
    /// </summary>
    public void UseItem2() {
        statusController.AddStatus1(-1);
        statusController.AddStatus2(3);
        CSaveData.data.itemNum[1]--;
    }
}
