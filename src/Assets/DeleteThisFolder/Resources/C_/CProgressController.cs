/*
 * Tracks tutorial progress as the index of the first false entry among eight saved progress flags,
 * read into _nowState at Awake. Start then chooses one setup: the opening with UI and dragging
 * turned off for the angie state, a tutorial for the middle states, or the normal buttons from
 * afterEnding on. Update rebuilds a missing tutorial in the middle states and keeps button
 * availability checked from afterEnding on. SetProgressFlg only rewrites the flags, so
 * CheckNowProgress must run afterward for the state to follow.
 */
using UnityEngine;

public class CProgressController : MonoBehaviour
{
	private progress _nowState;
	
	private CTutorialGenerator _tutorialGenerator;
	private CTutorialGenerator tutorialGenerator
	{
		get
		{
			return _tutorialGenerator ?? (_tutorialGenerator = GameObject.Find( "GameController" ).GetComponent<CTutorialGenerator>());
		}
	}

	[SerializeField] private GameObject opening;
	CButtonController _buttonController;
	CButtonController buttonController
	{
		get
		{
			return _buttonController ?? (_buttonController = GameObject.Find( "GameController" ).GetComponent<CButtonController>());
		}
	}

	private GameObject tutorial;
	
	GameObject _complete;
	GameObject complete
	{
		get
		{
			if( !_complete )
			{
				_complete = GameObject.Find( "complete" );
			}
			return _complete;
		}
	}
	
	private CCompleteRateDisplay completeRateDisplay;
	
	private CUIIndicateController _UIIndicateController;
	private CUIIndicateController UIIndicateController
	{
		get
		{
			return _UIIndicateController ?? (_UIIndicateController = GameObject.Find( "GameController" ).GetComponent<CUIIndicateController>());
		}
	}
	
	private DragScript _playerDragScript;
	private DragScript playerDragScript
	{
		get
		{
			return _playerDragScript ?? (_playerDragScript = GameObject.Find( "player" ).GetComponent<DragScript>());
		}
	}
	
	private CDragCollider _dragCollider;
	private CDragCollider dragCollider
	{
		get
		{
			return _dragCollider ?? (_dragCollider = GameObject.FindWithTag( "dragCollider" ).GetComponent<CDragCollider>());
		}
	}
	
	public progress nowState
	{
		get
		{
			// If the state equals progressNum, the flags are read again before the state is
			// returned.
			if( _nowState == progress.progressNum )
			{
				CheckNowProgress();
			}
			return _nowState;
		}
	}
	
	void Awake()
	{
		//保存データから、現プログレスを確認
		CheckNowProgress();
	}

	// Use this for initialization
	void Start()
	{
		if( _nowState == progress.angie )
		{
			Instantiate( opening );
			
			// During the opening, both UI groups stay hidden and dragging stays off until
			// FinishOpening turns them back on.
			UIIndicateController.IndicateUI( false );
			IndicateUI( false );
			
			playerDragScript.enabled = false;
			dragCollider.enabled = false;
		}
		else if( _nowState < progress.afterEnding )
		{
			// A tutorial is generated only if none exists yet, and the main buttons are hidden
			// while it runs.
			if( !tutorial )
			{
				tutorial = tutorialGenerator.Generate();
				IndicateUI( false );
			}
		}
		//チュートリアルを終了し、通常UIを出す
		else
		{
			UIIndicateController.buttonSet.SetActiveRecursively( true );
			UIIndicateController.complete.SetActiveRecursively( true );
			
			buttonController.SetNormalButton();
		}
	}
	
	void Update()
	{
		// In the middle states, a tutorial that has been destroyed is rebuilt on the next frame.
		if( progress.angie < _nowState && _nowState < progress.afterEnding &&
			!tutorial )
		{
			tutorial = tutorialGenerator.Generate();
			IndicateUI( false );
		}
		
		//基本ボタンの表示・非表示に関するコード	エンディングまでいったらコードを実行
		if( _nowState >= progress.afterEnding )
		{
			buttonController.CheckPressAble();
		}
	}
	
	public void FinishOpening()
	{
		UIIndicateController.ExpGauge.SetActiveRecursively( true );
		UIIndicateController.ExpLavel.SetActiveRecursively( true );
		UIIndicateController.statusDisplay.SetActiveRecursively( true );
		
		playerDragScript.enabled = true;
		dragCollider.enabled = true;
	}
	
	public void IndicateUI( bool isIndicate )
	{
		buttonController.ChangeButtonIndicate( 1, isIndicate );
		buttonController.ChangeButtonIndicate( 0, isIndicate );
		
		if( complete )
		{
			complete.SetActiveRecursively( isIndicate );
		}
		// When showing, complete is used without the check above, so it must exist. Its
		// CCompleteRateDisplay is cached on the first show and reloaded on every show.
		if( isIndicate )
		{
			if( !completeRateDisplay )
			{
				completeRateDisplay = complete.GetComponent<CCompleteRateDisplay>();
			}
			completeRateDisplay.Reload();
		}
	}
	
	/* 各プログレスフラグを指定したチュートリアル番号以下は全てtrueにする	*/
	public void SetProgressFlg( int index )
	{
		// Example: index 2 sets flags 0 to 2 true and 3 to 7 false. Index -1 clears all eight, and
		// 7 or more sets all eight.
		for( int i = 0; i < 8; i++ )
		{
			if( i <= index )
			{
				CSaveData.data.progressFlg[i] = true;
			}
			else
			{
				CSaveData.data.progressFlg[i] = false;
			}
		}
	}
	
	public progress CheckNowProgress()
	{
		// Example: flags true, true, true, false give state 3. If all eight are true, the loop
		// never breaks and _nowState keeps its previous value.
		for( int i = 0; i < 8; i++ )
		{
			if( !CSaveData.data.progressFlg[i] )
			{
				_nowState = ( progress )i;
				break;
			}
		}
		
		return nowState;
	}
}
