/*
 * Spawns a set number of drops at this object's position, one per interval after a start delay,
 * and then destroys itself. Update moves a counter forward only while Time.timeScale is exactly 1,
 * and then calls GenerateDrop. GenerateDrop takes the prefab from a fixed Kind, or else draws it
 * by lottery from one of two probability tables. The first table is used only for the first drop.
 * DropNum, Kind and the tables are set from outside before drops begin.
 */
using UnityEngine;

public class CDropGenerator : MonoBehaviour {

    private const byte startGenerateFrame = 30;//開始から30フレーム後に生成する
    private const byte generateInterval = 10;//10フレーム間隔で生成する
    [SerializeField]
    GameObject[] dropPrefab;
    int dropNum;//生成する数
    byte index;//生成するインデックス
    float frame;
    bool firstFlg;//最初に出すドロップだけ魚の種類によってドロップ確率を変える用

    int[] dropProbability = new int[(int)CDrop.DROP_TYPE_NUM];
    int[] dropProbability2 = new int[(int)CDrop.DROP_TYPE_NUM];
    /// <summary>
    /// -1 means no fixed kind, so drops are drawn by lottery.
    /// </summary>
    int kind = -1;

    private CProgressController _progressController; 

    public int DropNum
    {
        set { dropNum = value; }
    }

    public int Kind
    {
        set { kind = value; }
    }

    private CProgressController progressController { get { return _progressController ?? (_progressController = GameObject.Find("GameController").GetComponent<CProgressController>()); } }

	// Use this for initialization
	void Start () {
        frame = 0;
        index = 0;
        firstFlg = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.timeScale == 1.0f)
        {
            // The counter grows by 1/_FPS.frameRate per Update, and startGenerateFrame and
            // generateInterval are compared against this scaled count.
            frame += 1f / _FPS.frameRate;
            if (frame >= startGenerateFrame)
            {
                GenerateDrop();
            }
        }
	}

    void GenerateDrop()
    {
        // index counts the drops already made; once it equals dropNum the generator object is
        // destroyed.
        if (index == dropNum)
        {
            Destroy(gameObject);
        }

        //開始の時間から引いて、10で割ったときに余り(前回生成から10フレーム経ったか)
        if ((int)frame - startGenerateFrame - generateInterval * index >= generateInterval)
        {
            // A drop is due when the whole-number count, minus the start delay, minus one interval
            // per drop already made, reaches another interval. With index 2 that needs (int)frame
            // >= 30 + 20 + 10 = 60.
            if (kind != -1)
            {
                // Kinds 0 to 5 map straight to a prefab. Kinds 6, 7 and above 8 instantiate
                // nothing, yet index still advances below.
                if (kind < 6)
                {
                    Instantiate(dropPrefab[kind], transform.position, dropPrefab[kind].transform.rotation);
                }
                else if (kind == 8)
                {
                    // Random.Range with ints leaves out the upper bound, so kind 8 picks prefab 3
                    // or 4 with equal chance.
                    int dropOffset = UnityEngine.Random.Range(0, 2);
                    Instantiate(dropPrefab[3 + dropOffset], transform.position, dropPrefab[3 + dropOffset].transform.rotation);
                }
            }
            else
            {
                if (firstFlg)
                {
                    firstFlg = false;
                    // Table entries are weighed against a total of 1000. A result equal to
                    // CDrop.DROP_NUM spawns nothing, but the slot is still used up.
                    int drop = CLottery.Lottery(dropProbability, 1000);
                    if (drop != (int)CDrop.DROP_NUM)
                    {
                        Instantiate(dropPrefab[drop], transform.position, dropPrefab[drop].transform.rotation);
                    }
                }
                else
                {
                    int drop = CLottery.Lottery(dropProbability2, 1000);
                    if (drop != (int)CDrop.DROP_NUM)
                    {
                        Instantiate(dropPrefab[drop], transform.position, dropPrefab[drop].transform.rotation);
                    }
                }
            }
            // Moves the next due time one interval later and counts toward dropNum.
            index++;
        }
    }

    /// <summary>
    /// Stores the caller's array reference, not a copy, and replaces the zero-filled default.
    /// </summary>
    public void SetDropProbability(int[] probabilutyTable)
    {
        dropProbability = probabilutyTable;
    }

    public void SetDropProbability2(int[] probabilutyTable)
    {
        dropProbability2 = probabilutyTable;
    }
}
