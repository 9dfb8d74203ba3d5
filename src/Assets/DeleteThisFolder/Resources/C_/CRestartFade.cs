/*
 * Fades the black board out on Start. Once frame reaches 100, it fades the board back in and
 * clears level, evolution, status, exp and all eight progress flags. It then removes fish, coins
 * and both item kinds, and finally destroys itself.
 */
using UnityEngine;

public class CRestartFade : MonoBehaviour
{
	#region キャッシュ
	CBlackBoardController _blackBoardController;
	CBlackBoardController blackBoardController
	{
		get
		{
			return _blackBoardController ?? (_blackBoardController = GameObject.Find( "blackBoard" ).GetComponent<CBlackBoardController>());
		}
	}
	#endregion キャッシュ

	private float frame;
	
	private CFishGenerateController _fishGenerateController;
	private CFishGenerateController fishGenerateController
	{
		get
		{
			return _fishGenerateController ?? (_fishGenerateController = GameObject.Find( "GameController" ).GetComponent<CFishGenerateController>());
		}
	}

	// Use this for initialization
	void Start ()
	{
		blackBoardController.FadeOut();
		frame = 0f;
	}
	
	// Update is called once per frame
	void Update ()
	{		
		//ステータスのリセットを行ったら
		frame += ( 1f / _FPS.frameRate );
		if( frame >= 100f )
		{
			blackBoardController.FadeIn();
			
			//現状態を戻す
			CSaveData.data.level = 0;
			CSaveData.data.evolutionState = 0;
			CSaveData.data.status1 = 0;
			CSaveData.data.exp = 0;
			
			//プログレスリセット
			for( int i = 0; i < 8; i++ )
			{
				// With every flag false, the next CheckNowProgress in CProgressController reads
				// the state as progress 0.
				CSaveData.data.progressFlg[i] = false;
			}
			
			//fishリセット
			fishGenerateController.DestroyAllFish();
			
			//コインもリセット
			GameObject[] coins = GameObject.FindGameObjectsWithTag( "coin" );
			foreach( GameObject obj in coins )
			{
				Destroy( obj );
			}
			
			GameObject[] item1s = GameObject.FindGameObjectsWithTag( "item1" );
			foreach( GameObject obj in item1s )
			{
				Destroy( obj );
			}
			
			GameObject[] item2s = GameObject.FindGameObjectsWithTag( "item2" );
			foreach( GameObject obj in item2s )
			{
				Destroy( obj );
			}
		
			//削除
			Destroy( gameObject );
			Destroy( this );
		}
	}
}
