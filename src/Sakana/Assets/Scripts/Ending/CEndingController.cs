/*
 * Drives endings from the game side. CheckStartEnding sets endingType. Update then waits for
 * startEnding's counter to reach StartFrame, instantiates the matching ending prefab, hides the UI
 * and stops comments. When the spawned CEndingObj reports FinishFlg, the ending is destroyed.
 * CheckNextEnding then either queues another type, or FinishManagement restores the rubber, UI and
 * comments, removes all fish, sets the progress flag and saves.
 */
using UnityEngine;

public class CEndingController : MonoBehaviour {

    /// <summary>
    //エンディングプレハブに新しく追加したら追加する
    // 順番は
    // エンディングの再生される順に
    // 
    // EX)
    // 一度目　0
    // 二度目　1
    // 三度目　2
    // 
    // の配列
    /// </summary>
    [SerializeField]
    GameObject[] prefEnding;

    const float StartFrame = 60;

    private GameObject ending;//「とどのキセキ」の時のプレハブ
    private CEndingObj endingObj;
    /// <summary>
    /// -1 means no ending is pending.
    /// </summary>
    private sbyte endingType;//「とどのキセキ」の時かその他か
    private float startFrame;//エンディングが始まってから
    private CProgressController _progressController;
    private CUIIndicateController _UIIndicateController;//UIが出ているかどうか

    private CProgressController progressController { get { return _progressController ?? (_progressController = GameObject.Find("GameController").GetComponent<CProgressController>()); } }
    private CUIIndicateController UIIndicateController { get { return _UIIndicateController ?? (_UIIndicateController = GameObject.Find("GameController").GetComponent<CUIIndicateController>()); } }

	// Use this for initialization
	void Start () {
        endingType = -1;

        Init();
	}
	
	// Update is called once per frame
	void Update () {
        // startEnding is evaluated first, so its counter keeps growing even while an ending
        // exists. The null check stops a second ending from spawning meanwhile.
        if (startEnding() && ending == null)
        {
            sbyte i = endingType;
            //換算
            switch (endingType)
            {
                case (sbyte)CTodoCatch.TODO_ATTACK:
                    i = 0;
                    break;
            }

            ending = (GameObject)Instantiate(prefEnding[i], new Vector3(0, 0, 0), Quaternion.identity);
            endingObj = ending.GetComponent<CEndingObj>();

            StartManagement();

            GameObject.Find("GameController").GetComponent<CAttackGaugeGenerator>().DestroyAttackGauge();//ゲージ削除
        }

        // Reading FinishFlg relies on endingObj having been set when the ending was spawned.
        if (ending != null && endingObj.FinishFlg)
        {
            Destroy(ending);

            if (!CheckNextEnding())
            {
                FinishManagement();
            }
        }
	}

    /// <summary>
    /// 初期化
    /// </summary>
    void Init()
    {
        startFrame = 0;
    }

    void StartManagement()
    {
        //進行フラグを立てる
        GameObject.Find("GameController").GetComponent<CProgressController>().SetProgressFlg((int)progress.tutorial5);

        //GenerateCommentを止める
        CPlayer.StopGenerateComment();

        Init();

        UIIndicateController.IndicateUI(false);//UIを消す
    }

    bool CheckNextEnding()
    {
        switch (endingType)
        {
            case (sbyte)CTodoCatch.TODO_ATTACK:
                endingType = 1;
                break;

            default://0とか1とか
                endingType = -1;
                break;
        }

        if (endingType == -1)
        {
            return false;
        }
        return true;
    }

    void FinishManagement()
    {
        Init();

        endingType = -1;
        //ラバーを作成する
        GameObject.Find("rubberGenerator").GetComponent<CRubber>().CreateRubber();
        GameObject.Find("rubberGenerator").GetComponent<LineRenderer>().enabled = true;

        //コメントを出す
        CPlayer.StartGenerateComment();

        UIIndicateController.IndicateUI(true);//UIを出す

        //魚を消す
        GameObject.Find("GameController").GetComponent<CFishGenerateController>().DestroyAllFish();

        System.GC.Collect();

        progressController.SetProgressFlg((int)progress.tutorial5);

        Debug.Log(progressController.CheckNowProgress().ToString());
        
        CSaveData.Save();
    }

    bool startEnding()
    {
        if (endingType == 0)
        {
            // The counter grows by _FPS.frameRate per Update, and all three branches are the same.
            // Any pending type starts once the sum reaches 60; with frameRate 1 that takes 60
            // updates.
            startFrame += 1 * _FPS.frameRate;
            if (startFrame >= StartFrame)
            {
                return true;
            }
        }
        else if(endingType == 1)
        {
            startFrame += 1 * _FPS.frameRate;
            if (startFrame >= StartFrame)
            {
                return true;
            }
        }
        else if (endingType == (sbyte)CTodoCatch.TODO_ATTACK)
        {
            startFrame += 1 * _FPS.frameRate;
            if (startFrame >= StartFrame)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// エンディング再生するか判定して、エンディングの種類を返す
    /// </summary>
    /// <returns></returns>
    public int CheckStartEnding(sbyte bossType)
    {
        endingType = (sbyte)CTodoCatch.TODO_ATTACK;
        return endingType;
    }
}
