/*
 * Creates the opening comic at start, then watches for that object to disappear. On the first
 * frame it is gone, it tells the camera controller on "GameController" to start the opening, only
 * once because of openingFlg.
 */
using UnityEngine;

public class COpening : MonoBehaviour {

	private CCameraController _cameraController;

	private bool openingCommicFinishFlg;		//オープニング漫画が読み終わっているかどうかのフラグ

	[SerializeField]
	private GameObject openingCommicPrefab;		//オープニングでのコミックプレハブ

	private GameObject openingCommicObj;			//オープニングでのコミックオブジェクト

	private bool openingFlg;				//すでにオープニングが再生されているかどうかのフラグ

	// Use this for initialization
	void Start () {
		openingCommicObj = (GameObject)Instantiate(openingCommicPrefab);
	}
	
	// Update is called once per frame
	void Update () {
		if(!openingCommicObj && !openingFlg)
		{
			cameraController.InitOpening();
			openingFlg = true;
		}
	}

	private CCameraController cameraController
	{
		// Found by object name on first use and then cached.
		get{ return _cameraController ?? (_cameraController = GameObject.Find("GameController").GetComponent<CCameraController>()); }
	}
}
