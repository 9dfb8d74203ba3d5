/*
 * Handles the restart buttons. PressRestartButton, which CRestartButtonController wires to the
 * button by name, opens the confirmation window, darkens the board, sets time scale to zero and
 * blocks other buttons. The No handler undoes only that. The Yes handler also clears level,
 * evolution, status, exp and attack data, rolls progress back, and resets the player's material,
 * size and status text. It then removes fish, coins, items, drop generators, bosses and attack
 * gauges before destroying this button.
 */
using UnityEngine;

/* リスタートウィンドウを作る
 * 現在進化状態、レベルを0に
 * 生成したフィッシュ削除
 * 現在UI釘の下のステータスの変化
 * これらが完了したら自分自身を削除
 */
 
public class CRestartButtonMethod : MonoBehaviour
{
	[SerializeField] private GameObject prefRestartFade;
	[SerializeField] private GameObject prefRestartWindow;
	
	#region キャッシュ
	CBlackBoardController _blackBoardController;
	CBlackBoardController blackBoardController
	{
		get
		{
			return _blackBoardController ?? (_blackBoardController = GameObject.Find( "blackBoard" ).GetComponent<CBlackBoardController>());
		}
	}
	
	CButtonController _buttonController;
	CButtonController buttonController
	{
		get
		{
			return _buttonController ?? (_buttonController = GameObject.Find( "GameController" ).GetComponent<CButtonController>());
		}
	}
	
	CImageButtonForRoot _imageButtonForRoot;
	CImageButtonForRoot imageButtonForRoot{
		get{
			return _imageButtonForRoot ?? (_imageButtonForRoot = gameObject.transform.GetComponent<CImageButtonForRoot>());
		}
	}
	
	private CRestartButtonController _restartButtonController;
	private CRestartButtonController restartButtonController
	{
		get
		{
			return _restartButtonController ?? (_restartButtonController = GameObject.Find( "GameController" ).GetComponent<CRestartButtonController>());
		}
	}
	
	private CFishGenerateController _fishGenerateController;
	private CFishGenerateController fishGenerateController
	{
		get
		{
			return _fishGenerateController ?? (_fishGenerateController = GameObject.Find( "GameController" ).GetComponent<CFishGenerateController>());
		}
	}
	
	private CProgressController _progressController;
	private CProgressController progressController
	{
		get
		{
			return _progressController ?? (_progressController = GameObject.Find( "GameController" ).GetComponent<CProgressController>());
		}
	}
	
	private CFeverModeController _feverModeController;
	private CFeverModeController feverModeController
	{
		get
		{
			return _feverModeController ?? (_feverModeController = GameObject.Find( "GameController" ).GetComponent<CFeverModeController>());
		}
	}
	#endregion キャッシュ
	
	/// <summary>
	/// With time scale at zero, time-scaled updates are frozen until the Yes or No handler sets it
	/// back to 1.
	/// </summary>
	private void PressRestartButton()
	{
		//リスタートウィンドウを生成
		Instantiate( prefRestartWindow );
		
		//ブラックボードを暗転
		blackBoardController.Appear( false );
		
		//タイムスケール
		Time.timeScale = 0f;
		
		//ボタンチェック
		buttonController.PressAbleFlg = false;
		imageButtonForRoot.isPressAble = false;
		
		//セーブデータ上のreStartFlgをONにする
		CSaveData.data.restartFlg = true;
		
		//SE
		SoundManager.Instance.PlaySE( ( int )eSE.change );
	}
	
	/* ユーザーが進化をリセットする意思表示から、確定させる	*/
	private void PressRestartYesButton()
	{
		Debug.Log( "pressrestartYesButton" );
		
		//SE
		SoundManager.Instance.PlaySE( ( int )eSE.change );
		
		//リスタートウィンドウを削除
		Destroy( GameObject.FindWithTag( "restartWindow" ) );
		
		//進化オブジェクト上に強制終了メソッド
		GameObject.Find( "player" ).GetComponent<CEvolution>().ForceTermination();
		
		//ブラックボードを戻す
		blackBoardController.Disappear();
		
		//タイムスケール
		Time.timeScale = 1f;
		
		//ボタンチェック
		buttonController.PressAbleFlg = true;
		imageButtonForRoot.isPressAble = true;
		
		//現状態を戻す
		CSaveData.data.level = 0;
		// These fields and level above return to zero. Unlike in CRestartFade, attackPoint is
		// cleared here and the progress flags are not.
		CSaveData.data.evolutionState = 0;
		CSaveData.data.status1 = 0;
		CSaveData.data.exp = 0;
		CSaveData.data.attackPoint = 0;
				
		//プログレス中盤以降は、読み込みという進行度にしておく
		progressController.SetProgressFlg( 5 );
		// SetProgressFlg(5) marks flags 0 to 5 as done and 6 to 7 as not done, so this re-check
		// sets the current progress to state 6.
		progressController.CheckNowProgress();
		
		//プレイヤーモデルを最初のモデルにする
		GameObject.Find( "player" ).GetComponent<CPlayer>().setMaterial();
		
		//プレイヤーのサイズを変形
		GameObject.Find( "player" ).GetComponent<CPlayer>().SetPlayerSize();

		//ステータス欄を更新
		CStatusString.CheckNowState();
		
		//生成したfishを削除
		fishGenerateController.DestroyAllFish();
		
		// Coins and the two item tags are each removed tag by tag. FindGameObjectsWithTag gives an
		// empty array when none exist, so an empty tag skips its loop.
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
		
		//フィーバーモード強制停止
		feverModeController.ForcedTermination();

		//ドロップアイテムジェネレーターを削除
		GameObject[] dropGenerators = GameObject.FindGameObjectsWithTag( "dropGenerator" );
		foreach( GameObject obj in dropGenerators )
		{
			Destroy( obj );
		}
		GameObject[] boss = GameObject.FindGameObjectsWithTag( "boss" );
		
		//ボスの強制終了メソッドを行い、削除
		foreach( GameObject obj in boss )
		{
			// Every object tagged boss must carry a CBoss, because its termination runs before the
			// object is destroyed.
			obj.GetComponent<CBoss>().ForceTermination();
			Destroy( obj );
		}
		
		
		GameObject[] attackGauges = GameObject.FindGameObjectsWithTag( "attackGauge" );
		foreach( GameObject obj in attackGauges )
		{
			Destroy( obj );
		}

		// Reactivates the exp gauge, label and status display. restartFlg stays true, so once this
		// button is destroyed below, CRestartButtonController creates a fresh one on its next
		// Update.
		restartButtonController.AppearObject();
		
		//リセット完了後ボタンを削除
		Destroy( gameObject );
		Destroy( this );
		
		System.GC.Collect();
	}
	
	/* ゲーム再開	*/
	private void PressRestartNoButton()
	{
		//SE
		SoundManager.Instance.PlaySE( ( int )eSE.back );
		
		// Only the window, board, time scale and button locks are restored. No save data changes,
		// and restartFlg stays set.
		Debug.Log( "pressrestartNoButton" );
		
		//リスタートウィンドウを削除
		Destroy( GameObject.FindWithTag( "restartWindow" ) );
		
		//ブラックボードを戻す
		blackBoardController.Disappear();
		
		//タイムスケール
		Time.timeScale = 1f;
		
		//ボタンチェック
		buttonController.PressAbleFlg = true;
		imageButtonForRoot.isPressAble = true;
	}
}
