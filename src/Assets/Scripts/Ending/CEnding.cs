/*
 * Runs one ending sequence with the game paused. After the white board finishes fading in, it
 * shows each image prefab in turn and then the logo. Time.timeScale is 0 throughout, so the
 * counter moves forward by 1/_FPS.frameRate per Update instead of using game time. At the end it
 * sets CEndingObj.FinishFlg, resets the white board, returns the player to its launch pose,
 * rebuilds the rubber and sets timeScale back to 1.
 */
using UnityEngine;

/// <summary>
/// エンディング
/// </summary>
[RequireComponent(typeof(CEndingObj))]

public class CEnding : MonoBehaviour {

    //定数
    private const float ChangeImageFrame = 300;//画像がかわるフレーム間隔
    private const float LogoFrame = 180;//ロゴが消えるフレーム
    /// <summary>
    /// Because this is false, the logo phase ends on the first Update after the logo appears,
    /// without waiting for LogoFrame.
    /// </summary>
    private const bool logoAppearFlg = false;

    [SerializeField]
    private GameObject[] prefImages;
    [SerializeField]
    private GameObject prefLogo;

    private GameObject _whiteBoard;
    private GameObject image;
    private CWhiteBoard _cWhiteBoard;
    private CEndingObj _endingObj;

    byte imageIndex;//image配列のインデックス
    float frame;
    float logoFrame;//ロゴ時間
    bool logoFlg;
    
    GameObject whiteBoard 
    { 
        get {
            if (_whiteBoard == null)
            {
                _whiteBoard = GameObject.Find("prefWhiteBoard");
            }
            return _whiteBoard;
        }
    }
	CWhiteBoard cWhiteBoard  { get { return _cWhiteBoard ?? (_cWhiteBoard = whiteBoard.GetComponent<CWhiteBoard>()); } }
    CEndingObj endingObj { get { return _endingObj ?? (_endingObj = GetComponent<CEndingObj>()); } }

	// Use this for initialization
	void Start () {

        //ゲーム画面を止める
        Time.timeScale = 0;

        //ロゴの時間を0に
        logoFrame = 0;

        // The white board sits at z -10, images spawn at z -15 and the logo at z -13.
        whiteBoard.transform.position = new Vector3(0, 0, -10);

        cWhiteBoard.StartFadeInFlg = true;
        cWhiteBoard.FinishFadeInFlg = false;
        cWhiteBoard.StartBlackFlg = false;
        cWhiteBoard.FinishBlackFlg = false;
        
        logoFlg = false;

        imageIndex = 0;

        // Starting at the interval shows the first image on the first counted Update instead of
        // after a full interval.
        frame = ChangeImageFrame;//すぐ画像を出す
	}
	
	// Update is called once per frame
	void Update () {
        //白板から抜けたら
        if (cWhiteBoard.FinishFadeInFlg && !logoFlg)
        {
            frame += 1f / _FPS.frameRate;

            if (frame >= ChangeImageFrame)
            {
                frame = 0;

                //古い画像を削除
                if (image != null)
                {
                    Destroy(image);
                }

                //ロゴ
                if (imageIndex == prefImages.Length)
                {
                    // Once every image has been shown, the next interval brings the logo. logoFlg
                    // also stops the image loop above.
                    logoFlg = true;

                    image = GenerateLogo();
                }

                //画像
                if (imageIndex < prefImages.Length)
                {
                    // GenerateImage advances imageIndex, so with three images the logo comes at
                    // the fourth interval.
                    image = GenerateImage();
                }

            }
        }

        //------------------------------------------------------------------
        //ロゴフラグがオンになったら
        if (logoFlg)
        {
            logoFrame += 1f / _FPS.frameRate;
            
            //ロゴが出ているフレームを過ぎたら
            if (logoFrame >= LogoFrame || !logoAppearFlg)
            {
                // The ending controller polls this flag and destroys the ending object once it is
                // set.
                endingObj.FinishFlg = true;

                cWhiteBoard.Init();
                cWhiteBoard.DisAppear();

                //古い画像を削除
                Destroy(image);

                //プレイヤーを発射状態に戻す
                GameObject player = GameObject.Find("player");
                // The player gets its default position and a 180-degree Z rotation, and then its
                // drag is ended through OnMouseUp.
                player.transform.position = player.GetComponent<CPlayer>().defaultPos;
                player.transform.rotation = Quaternion.Euler(0, 0, 180.0f);
                player.GetComponent<DragScript>().OnMouseUp();

                //ラバー発射役がつかんでいたら、物理を止める
                Rigidbody playerRigidbody = player.GetComponent<Rigidbody>();
                // Clearing both velocities stops the player from carrying motion into resumed
                // time.
                playerRigidbody.velocity = Vector3.zero;
                playerRigidbody.angularVelocity = Vector3.zero;

                //ラバーを作り直す
                CRubber rubberGenerator = GameObject.Find("rubberGenerator").GetComponent<CRubber>();
                rubberGenerator.DestroyRubber();
                rubberGenerator.CreateRubber();

                //ゲーム画面を動かす
                Time.timeScale = 1;
            }
        }
	}

    /// <summary>
    /// Keeps the prefab's own local x and y, forces z to -15, and then advances imageIndex.
    /// </summary>
    GameObject GenerateImage()
    {
        //出現座標を求める
        Vector3 pos = new Vector3(prefImages[imageIndex].transform.localPosition.x, prefImages[imageIndex].transform.localPosition.y, -15);

        GameObject returnValue = (GameObject)Instantiate(prefImages[imageIndex], pos, prefImages[imageIndex].transform.rotation);

        imageIndex++;

        return returnValue;
    }

    void FinishEnumerateImage()
    {
        cWhiteBoard.StartBlackFlg = true;
    }

    GameObject GenerateLogo()
    {
        Vector3 pos = new Vector3(0, 0, -13);

        return (GameObject)Instantiate(prefLogo, pos, prefLogo.transform.rotation);
    }
}
