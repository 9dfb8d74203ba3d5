/*
 * Spawns coinNum coins at this position, each with a random Y rotation from 0 to 89 degrees, and
 * then destroys itself. Update counts raw frames while Time.timeScale is 1. From 30 times
 * _FPS.frameRate onward, GenerateCoin spawns a coin whenever the frames past that start, modulo 10
 * times frameRate, fall below 1. With frameRate 1 that gives frames 30, 40, 50 and so on.
 */
using UnityEngine;

public class CCoinGenerator : MonoBehaviour {

    private const byte startGenerateFrame = 30;//開始から30フレーム後に生成する
    private const byte generateInterval = 10;//10フレーム間隔で生成する
    [SerializeField]
    private GameObject coinPrefab;
    private byte coinNum;//生成する数
    private byte index;//生成するインデックス
    private byte frame;
    public byte CoinNum
    {
        set { coinNum = value;}
    }

	// Use this for initialization
	void Start () {
        frame = 0;
        index = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.timeScale == 1.0f)
        {
            frame++;
            if (frame >= startGenerateFrame * _FPS.frameRate)
            {
                GenerateCoin();
            }
        }
	}

    void GenerateCoin()
    {
        if (index == coinNum)
        {
            Destroy(gameObject);
        }

        //開始の時間から引いて、10で割ったときに余り(前回生成から10フレーム経ったか)
        if ((frame - startGenerateFrame * _FPS.frameRate) % (generateInterval * _FPS.frameRate) < 1)
        {
            Instantiate(coinPrefab, transform.position, Quaternion.Euler(0, UnityEngine.Random.Range(0, 90), 0));
            index++;
        }
    }
}
