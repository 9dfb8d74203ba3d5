/*
 * Debug actions that change save data directly. The first marks every cat as obtained. The second
 * and third set experience to the table value for the current level, set an evolution state and
 * ask the ending controller to start an ending. The fourth resets the save data and quits the
 * application.
 */
using UnityEngine;

public class CDebugButton : MonoBehaviour {
    private CExpController _expController;
    private CEndingController _endingController;
    private CExpController expController { get { return _expController ?? (_expController = GameObject.Find("GameController").GetComponent<CExpController>());}}
    private CEndingController endingController { get { return _endingController ?? (_endingController = GameObject.Find("GameController").GetComponent<CEndingController>()); } }

    void DebugButton1()
    {
        for (int i = 0; i < CSaveData.data.catGetFlg.Length; i++)
        {
            CSaveData.data.catGetFlg[i] = true;
        }
    }

    void DebugButton2()
    {
        CSaveData.data.exp = CExpController.expTable[CSaveData.data.level];
        CSaveData.data.evolutionState = 18;
        endingController.CheckStartEnding(1);
    }

    void DebugButton3()
    {
        CSaveData.data.exp = CExpController.expTable[CSaveData.data.level];
        CSaveData.data.evolutionState = 16;
        endingController.CheckStartEnding(0);
    }

    void DebugButton4()
    {
        CSaveData.InitSaveData();
        Application.Quit();
    }
}
