/*
 * Shows a status board that is created on the first read of statusBoard, and again if it was
 * destroyed, and Appear(true) starts a pop animation. Update sets the scale to defaultScale × (1 +
 * 0.2 × sin(π × frame / 30)). It peaks at 1.2× when frame is 15 and ends at 30, where the exact
 * scale is restored and animationFlg cleared.
 */
using UnityEngine;

public class CStatusBoardController : MonoBehaviour {

    private const float AppearFrame = 30;       //表示アニメーションのフレーム数
    private const float ScaleUpRate = 0.2f;     //アニメーション中に大きくなる割合

    private GameObject _statusBoard;
    private CStatusBoardGenerator _statusBoardGenerator;
    private Vector3 defaultScale;
    private float frame;

    public bool animationFlg;                   //アニメーションが終わるまでtrue

    public GameObject statusBoard {
        get {
            if (!_statusBoard) {
                _statusBoard = statusBoardGenerator.Generate();
                defaultScale = _statusBoard.transform.localScale;
            }
            return _statusBoard;
        }
    }

    private CStatusBoardGenerator statusBoardGenerator {
        get { return _statusBoardGenerator ?? (_statusBoardGenerator = GetComponent<CStatusBoardGenerator>()); }
    }

    void Update () {
        if (animationFlg) {
            //ポンと膨らんで戻る
            frame += 1f / _FPS.frameRate;
            statusBoard.transform.localScale = defaultScale * (1 + ScaleUpRate * Mathf.Sin(Mathf.PI * frame / AppearFrame));
            if (frame >= AppearFrame) {
                statusBoard.transform.localScale = defaultScale;
                animationFlg = false;
            }
        }
    }

    //ステータスボードを表示（trueでアニメーションする）
    public void Appear(bool animationFlg)
    {
        frame = 0;
        this.animationFlg = animationFlg;
    }
}
