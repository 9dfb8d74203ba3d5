/*
 * Plays the opening comic pages in array order. Each page is instantiated, shifted 120 units left,
 * shown for a fixed time, faded out through its CFadeImage and destroyed, after which the next
 * page appears. Start switches the camera to the comic state and slides in and shows the white
 * board. After the last page the board is reinitialised and this object destroys itself.
 */
using UnityEngine;

public class COpeningCommic : MonoBehaviour {

	[SerializeField]
	private GameObject[] commicObjects;		//オープニングで表示する漫画のプレハブ

	private GameObject nowCommicObj;		//コミックオブジェクト

	CFadeImage fadeImage;		//フェードイメージ
	

	private int nowCommicIndex;				//次に表示するコミックのインデックス値

	float frame;

	private Vector3 whiteBoardDefaultPos;

	// Use this for initialization
	void Start () {
		nowCommicIndex = 0;
		GameObject.Find ("GameController").GetComponent<CCameraController> ().State = CameraState.openingCommic;
		GameObject whiteBoard = GameObject.Find("prefWhiteBoard");
		whiteBoardDefaultPos = whiteBoard.transform.localPosition;
		// -960/8 is integer division, giving -120.
		whiteBoard.transform.localPosition = new Vector3 (-960/8, whiteBoard.transform.localPosition.y, 1);
		whiteBoard.GetComponent<CWhiteBoard> ().Appear ();
	}
	
	// Update is called once per frame
	void Update () {
		if(!nowCommicObj)							//現在のコミックオブジェクトがなかったら
		{
			// An empty array ends the sequence on the first Update.
			if(nowCommicIndex == commicObjects.Length)
			{
				GameObject.Find("prefWhiteBoard").GetComponent<CWhiteBoard>().Init();
				Destroy(this.gameObject);
				return ;
			}
			nowCommicObj = Instantiate(commicObjects[nowCommicIndex]) as GameObject;		//コミックオブジェクトを現在のインデックス値から作る
			nowCommicObj.transform.localPosition = 
					new Vector3(
						nowCommicObj.transform.localPosition.x - 120,
						nowCommicObj.transform.localPosition.y,
						nowCommicObj.transform.localPosition.z
					);
			fadeImage = nowCommicObj.GetComponent<CFadeImage>();
			nowCommicIndex++;				//インデックス値をインクリメント。次回からは、次の値が欲しい
			frame = 0;
		}


		// frame grows by 1/frameRate per Update, so with a frame rate of 60 it takes 18000 updates
		// to reach 300.
		frame += 1.0f/_FPS.frameRate;

		if(frame>=300)
		{
			if(!fadeImage.isRunningFadeOut())
			{
				fadeImage.FadeOut ();
			}
			// Clearing the page here lets the next Update spawn the following page and reset
			// frame.
			if(fadeImage.isFadeOutFinish)
			{
				Destroy(nowCommicObj);
				fadeImage = null;
			}
		}
	}
}
