/*
 * Builds a text message from a bare label clone that carries a CLabel2 and sits under a window
 * board's PanelWindowBoard. Generate uses the shared board from CWindowBoardController and returns
 * the label. GenerateShopMessage instantiates a new shop board, places the label 50 lower and
 * returns the board. With touchDestroyFlg set, a CMessageBoard is added, so a touch removes only
 * the label.
 */
using UnityEngine;

public class CMessageBoardGenerator : MonoBehaviour {
	//prefLableに追加したもののgetter
	[SerializeField]
	private GameObject prefShopMessageBoard;
	//prefの設定が面倒くさかったので
	private static CWindowBoardController _windowBoardController;//ウィンドボードを取得
	private static CLabelGenerator _labelGenerator;//ラベルを生成
	//1.テキストのみ追加 CLabel2
	//2.テキストを枠に追加 CLabel2 WindowBoard
	//3.テキストにタッチで消えるもの追加 CLabel2 CMessageBoard
	//4.テキストを枠に追加&タッチで消えるもの追加 CLabel2 WindowBoard CMessageBoard
	//textを付け足したいならCLabel2.SetText
	public static GameObject Generate(string text,bool touchDestroyFlg){
		GameObject label = labelGenerator.GenerateLabelOnly ();//Labelのみを生成
		//その枠に表示したラベルクラスを生成
		if (touchDestroyFlg) {
			label.AddComponent ("CMessageBoard");
		}
		GameObject windowBoard = windowBoardController.WindowBoard;
		Transform panel = windowBoard.transform.FindChild ("Camera/Anchor/PanelWindowBoard").gameObject.transform;
		label.transform.parent = panel;
		CLabel2 cl2 = label.GetComponent<CLabel2> ();
		cl2.SetText (text);
		// Set after parenting, so the label is centred on the panel at scale 15.
		label.transform.localPosition = new Vector3 (0, 0, 0);
		label.transform.localScale = new Vector3 (15, 15, 0);
		return label;
	}

	public GameObject GenerateShopMessage(string text,bool touchDestroyFlg){
		GameObject label = labelGenerator.GenerateLabelOnly ();//Labelのみを生成
		//その枠に表示したラベルクラスを生成
		if (touchDestroyFlg) {
			label.AddComponent ("CMessageBoard");
		}
		// The caller owns this new board; it is returned instead of the label.
		GameObject windowBoard = Instantiate(prefShopMessageBoard) as GameObject;
		Transform panel = windowBoard.transform.FindChild ("Camera/Anchor/PanelWindowBoard").gameObject.transform;
		label.transform.parent = panel;
		CLabel2 cl2 = label.GetComponent<CLabel2> ();
		cl2.SetText (text);
		label.transform.localPosition = new Vector3 (0, -50, 0);
		label.transform.localScale = new Vector3 (15, 15, 0);
		return windowBoard;
	}

	//getter
	private static CWindowBoardController windowBoardController{
		get{
			// The static caches compare with Unity's != operator, so a destroyed component is
			// looked up again on GameController.
			return _windowBoardController != null ? _windowBoardController : (_windowBoardController = GameObject.Find("GameController").GetComponent<CWindowBoardController>());
		}
	}

	private static CLabelGenerator labelGenerator{
		get{
			return _labelGenerator != null ? _labelGenerator : (_labelGenerator = GameObject.Find("GameController").GetComponent<CLabelGenerator>());
		}
	}
}
