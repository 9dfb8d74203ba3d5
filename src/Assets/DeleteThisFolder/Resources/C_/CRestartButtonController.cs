/*
 * Once progress reaches afterEnding, or the saved restartFlg is set, this keeps one restart button
 * in existence. It rebuilds the button whenever the current one is gone and wires its image button
 * to send PressRestartButton to the button object. It also keeps the exp gauge, exp label and
 * status display found at Start, so AppearObject can reactivate them.
 */
using UnityEngine;

public class CRestartButtonController : MonoBehaviour
{
	private GameObject restartButton;

	private GameObject expGauge;
	private GameObject expLabel;
	private GameObject statusDisplay;
	
	private CRestartButtonGenerator _restartButtonGenerator;	
	private CRestartButtonGenerator restartButtonGenerator
	{
		get
		{
			return _restartButtonGenerator ?? (_restartButtonGenerator = GameObject.Find( "GameController" ).GetComponent<CRestartButtonGenerator>());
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
	
	// Use this for initialization
	void Start ()
	{
		// GameObject.Find returns only active objects, so any of these that is inactive at Start
		// stays null. AppearObject checks each one for that.
		expGauge = GameObject.Find( "ExpGauge" );
		expLabel = GameObject.Find( "ExpLabel" );
		statusDisplay = GameObject.Find( "statusDisplay" );
	}
	
	/* リスタートボタン生成	*/
	void Update()
	{
		//エンディング以降ならリスタートボタンを生成	
		if( progressController.nowState == progress.afterEnding && !restartButton )
		{
			// Because restartButton is set here, the restartFlg branch below cannot create a
			// second button in the same frame.
			restartButton = restartButtonGenerator.generate();
			
			//リスタートボタンのメソッドを呼び出す
			restartButton.transform.FindChild( "Camera/Anchor/PanelButton/Image Button" ).GetComponent<UIButtonMessage>().target = restartButton;
			// The prefab must contain Camera/Anchor/PanelButton/Image Button. Otherwise FindChild
			// returns null and the chained calls throw.
			restartButton.transform.FindChild( "Camera/Anchor/PanelButton/Image Button" ).GetComponent<UIButtonMessage>().functionName = "PressRestartButton";
		}
		/* リスタートボタンを
		 * 開始から押しているならここでインスタンシエート
		 */
		 
		if( CSaveData.data.restartFlg && !restartButton )
		{
			restartButton = restartButtonGenerator.generate();
			
			//リスタートボタンのメソッドを呼び出す
			restartButton.transform.FindChild( "Camera/Anchor/PanelButton/Image Button" ).GetComponent<UIButtonMessage>().target = restartButton;
			restartButton.transform.FindChild( "Camera/Anchor/PanelButton/Image Button" ).GetComponent<UIButtonMessage>().functionName = "PressRestartButton";
		}
	}
	
	private void DissaperObject()
	{
		expGauge.SetActiveRecursively( false );
		expLabel.SetActiveRecursively( false );
		statusDisplay.SetActiveRecursively( false );
	}
	
	public void AppearObject()
	{
		if( expGauge )
		{
			expGauge.SetActiveRecursively( true );
		}
		if( expLabel )
		{
			expLabel.SetActiveRecursively( true );
		}
		if( statusDisplay )
		{
			statusDisplay.SetActiveRecursively( true );
			// The status display must hold a CStatusGauge at Camera/Anchor/Panel/gaugeLeft.
			statusDisplay.transform.FindChild( "Camera/Anchor/Panel/gaugeLeft" ).GetComponent<CStatusGauge>().Reload();
		}
	}
}
