/*
 * Drives the background object found by the name "Wall": it swaps that object's material, scale
 * and rotation, darkens its color step by step toward black, and resets it to white. Start fills
 * one scale per background id, and ChangeBackGround and Update both read from it. Update counts
 * frames. When background 1 is shown and the count reaches 180 times _FPS.frameRate, Update
 * switches back to BackGroundColor.normal. It also restores the stored scale whenever the object's
 * scale magnitude falls to 1 or below. BackGroundLottery restarts that count when its draw returns
 * 1.
 */
using UnityEngine;

public class CBackGroundController : MonoBehaviour {

	//extern
	[SerializeField]
	private Material[] materials; //背景画像

	//const
	private const float fadeSpeed = 0.02f; //背景変化用のfade速度

	//private
	private GameObject backGround;
	private int frame;

	//非推奨

	private int[] backGroundProbability = { 99, 1 }; //背景の出現テーブル　noneBackGroundの確率分を最後に追加している
	private int backGroundIndex; //現在選択されてる背景のインデックス

	private bool startWhiteToBlackFlg;
	/// <summary>
	/// Holds one scale per background id, sized by eBackGroundType.MAX; Start writes entries 0
	/// through 3.
	/// </summary>
	private Vector3[] scale = new Vector3[(int)eBackGroundType.MAX];

	// Use this for initialization
	void Start () {

		scale[0] = new Vector3 (180f,180f, 1);
		scale[1] = new Vector3 (100f, 117f,1);
		scale[2] = new Vector3 (250f, 250f,1);
		scale[3] = new Vector3 (100f, 117f,1);
	}
	
	// Update is called once per frame

	void Update () {

		if (backGroundIndex == BackGroundColor.normal) {
			if(BackGround.transform.rotation.z != 0) {
				BackGround.transform.rotation = Quaternion.Euler(0, 0, 0);
			}
		}

		frame++;

		// Only BackGroundLottery resets frame, so for background 1 the timeout counts from the
		// last winning draw.
		if (frame >= 180f * _FPS.frameRate && backGroundIndex == 1) {
			ChangeBackGround(BackGroundColor.normal);
		}

		if (BackGround.transform.localScale.magnitude <= 1f) {
			BackGround.transform.localScale = scale[backGroundIndex];	
		}
	}

	//--------------------------------------
	//
	//　public関数
	//
	//--------------------------------------

	//PCの立ち上げ直後にでる背景を抽選する
	//非推奨    
	public void BackGroundLottery() {
		
		// The two table weights add up to the 100 passed here, and only a result of 1 takes the
		// rare path.
		int value = CLottery.Lottery (backGroundProbability, 100);

		if (value == 1) {
			frame = 0; //タイマーを初期化
			CFishGenerateController fishController = GameObject.Find ("GameController").GetComponent<CFishGenerateController> ();
			fishController.RareBackGround(); //noneBackGroundはタイマーが３分後ぐらいになったら
		}
	}

	//指定した背景を設定する
	public void ChangeBackGround(int backGroundId) {
		BackGround.renderer.material.color = new Color (1f, 1f, 1f, 1f);
		BackGround.renderer.material = materials [backGroundId];
		BackGround.transform.localScale = scale [backGroundId];
		BackGround.transform.rotation = Quaternion.Euler (0, 0, 0);
		// Update reads backGroundIndex for the timeout and the scale restore, so backGroundId must
		// index both materials and scale.
		backGroundIndex = backGroundId;
    }

    //黒に徐々に変化する
	public bool BlackFade() {

		// Each call lowers every channel by fadeSpeed / frameRate. For example, with frameRate 1 a
		// white background reaches black after 50 calls.
		float r = BackGround.renderer.material.color.r - fadeSpeed / _FPS.frameRate;
		float g = BackGround.renderer.material.color.g - fadeSpeed / _FPS.frameRate;
		float b = BackGround.renderer.material.color.b - fadeSpeed / _FPS.frameRate;
		
		if (r <= 0) {r = 0;} if (g <= 0) {g = 0;} if (b <= 0) {b = 0;}
		
		BackGround.renderer.material.color = new Color (r, g, b, 1f);

		// Returns true only after all three channels are clamped to zero, so callers can poll it
		// once per frame until it finishes.
		if (r == 0f && g == 0f && b == 0f) {
			return true;
		}

		return false;
	}

	public void White() {
		BackGround.renderer.material.color = new Color (1f, 1f, 1f, 1f);
	}

	public void FixOffset() {
		BackGround.renderer.material.SetTextureOffset("_MainTex",new Vector2(0.0f,0.0f));
	}

    //--------------------------------------
    //
    //　プロパティ --------------------------
    //
    //--------------------------------------

	public int[] BackGroundProbability {
		get{ return backGroundProbability; }
	}

	public int BackGroundIndex {
		get { return backGroundIndex; }
	}

    public GameObject BackGround{
        get
        {
            if (backGround == null)
            {
                // Finds the object by name on first access and caches it; Unity's null check also
                // runs Find again once the cached object is destroyed.
                backGround = GameObject.Find("Wall");
             }
            return backGround;
        }
    }
}
