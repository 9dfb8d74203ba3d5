/*
 * Runs the fever phase. Another object sets feverStartFlg, and Update then initialises the phase
 * once. After that, each frame at normal time scale, it steers a food drop generator sideways,
 * drops stones and spins the background until the timer ends and no coins remain. It then grows
 * the coin panel and converts the coins earned during fever into player experience. Next it shows
 * the finish banner and waits for that banner to destroy itself, and FinishFeverMode then restores
 * the background, tree and saved fish times. The scene objects it drives are found by name and
 * cached through the properties at the end.
 */
using UnityEngine;

public class CFeverModeController : MonoBehaviour {
	
	//フィーバータイム中の行動マネージメント
	
	public bool feverStartFlg{get;set;}
	/// <summary>
	/// feverStartFlg is a request that Update consumes within one frame, turning on feverFlg, which
	/// stays set until FinishFeverMode clears it.
	/// </summary>
	public bool feverFlg{get;set;}

	//定数
	private const int feverFrame = 10*60;
	/// <summary>
	/// Initial stone interval copied into StoneFrame; like feverFrame it is compared with a timer
	/// that grows by 1/_FPS.frameRate per frame, not with a frame count.
	/// </summary>
	private const int StartStoneFrame = 2*60;
	private const int StartRareDropFrame = 512;
	private const byte CoinGeneratorFrame = 6;
	/// <summary>
	/// Target x and y scale of the coin panel before coins start converting into experience.
	/// </summary>
	private const float getMoneyDisplayScaleRate = 2.0f;


	//Prefab
	[SerializeField]
	private GameObject prefNowMoney;
	[SerializeField]
	private	GameObject prefFeverString;
	[SerializeField]
	private	GameObject prefFeverFinishString;

	//内部処理用変数
	//色の点滅
	float[] vec = new float[]{ -1.5f, 0.5f, 0, 0.5f, 1.5f };
	
	//フィーバー開始から経過したフレーム
	float directionFrame = 0;
	/// <summary>
	/// dropFrame measures the whole phase for isFever and, unlike directionFrame and
	/// stoneDropFrame, is not reset during the phase.
	/// </summary>
	float dropFrame = 0;
	float stoneDropFrame = 0;

	/// <summary>
	/// Counts RunFeverMode calls; every tenth call turns the background a further 120 degrees.
	/// </summary>
	int roteFrame = 0;



	//それぞれのオブジェクト
	private CDropGeneratorGenerator _dropGeneratorGenerator;
	private GameObject _player;
	private GameObject _backGround;
	private GameObject _tree;
	private CBackGroundController _backGroundController;
	private CStoneGenerator _stoneGenerator;
	private GameObject _dropGenerator;
	private CProgressController _progressController;
	float worldLeftEdge;
	float worldRightEdge;

	/// <summary>
	/// Sideways step added to the drop generator's x each frame, picked from vec and negated at the
	/// screen edges.
	/// </summary>
	float direction = 0;


	private int rareDropFrame = 0;
	private int StoneFrame = 0;
	
	/// <summary>
	/// Coins earned during the phase; InitFeverMode resets it and this class only decreases it, as
	/// RunCalcCoin turns coins into experience.
	/// </summary>
	public int getCoinNum = 0;
	
	//お金表示の処理に関する変数
	bool calcCoinFlg = true;
	private GameObject getCoinDisplay;
	Transform getCoinPanel;
	bool finishCalcCoinFlg = false;
	int  calcCoinCount = 0;
	/// <summary>
	/// Moment in Time.realtimeSinceStartup at which the next coin-conversion step may run.
	/// </summary>
	float calcCoinNextWorkTime = 0;
	
	/// <summary>
	/// Makes FinishFeverEffect instantiate the finish banner only once per phase.
	/// </summary>
	private bool feverFinishStringGenerateFlg = false;
	private CFeverFinishString _feverFinishString;

	void Awake(){
		//フィーバー切り替えフラグ変数の初期化
		feverStartFlg = false;
		feverFlg = false;

		//内部処理用変数の初期化
		directionFrame = 0;
		dropFrame = 0;
		stoneDropFrame = 0;
		roteFrame = 0;

		calcCoinCount = 0;
		calcCoinNextWorkTime = 0;

		feverFinishStringGenerateFlg = false;

		finishCalcCoinFlg = false;
	}

	private void Update(){


		if(feverStartFlg){

			// InitFeverMode runs only when no coin display object exists, so a start request
			// arriving while the display is still alive only sets feverFlg again.
			if(!getCoinDisplay){

				InitFeverMode();

			}
			feverFlg = true;
			feverStartFlg = false;
		}


		if(feverFlg){

			// All fever work is skipped while the time scale is anything other than 1, so the
			// phase freezes whenever time is scaled.
			if(Time.timeScale == 1.0f){	
				// RunFeverMode keeps running after the timer ends, so spinning continues through
				// coin counting and the banner. Once it returns true, coins are converted first
				// when calcCoinFlg is set. FinishFeverMode then runs after FinishFeverEffect
				// reports the banner gone.
				if (RunFeverMode()){

					if(calcCoinFlg){
						if (!finishCalcCoinFlg){
							RunCalcCoin();

						}else{
							if (FinishFeverEffect()){
								FinishFeverMode();
							}
							                                       
						}
					}else {
						if (FinishFeverEffect()){
							FinishFeverMode();
						}
					}
				}

			}



		}

	}


	/*
	 * フィーバーモード開始時に行う初期化
	 */
	void InitFeverMode(){
		backGroundController.ChangeBackGround (BackGroundColor.white);
		
		Instantiate ( prefFeverString );
		
		// The edges must be set before decidePos runs below, because it draws x between them; both
		// are measured at the player's z.
		worldLeftEdge = CScreen.GetWorldLeftEdge ( player.transform.position.z );
		worldRightEdge = CScreen.GetWorldRightEdge ( player.transform.position.z );


		//内部処理用変数の初期化	
		directionFrame = 0;
		dropFrame = 0;
		stoneDropFrame = 0;

		roteFrame = 0;
		getCoinNum = 0;
		calcCoinCount = 0;
		calcCoinNextWorkTime = 0;
		
		StoneFrame = StartStoneFrame;
		rareDropFrame = StartRareDropFrame;
		

		finishCalcCoinFlg = false;
		
		feverFinishStringGenerateFlg = false;



		//お金表示
		if(calcCoinFlg){

			// The panel is looked up by path so RunCalcCoin can scale it, so the path must match
			// the prefab's hierarchy.
			getCoinDisplay = Instantiate( prefNowMoney ) as GameObject;
			
			//パネル取得
			getCoinPanel = getCoinDisplay.transform.FindChild("Camera/Anchor/Panel");
		}



		//敵削除
		GameObject.Find ("GameController").GetComponent<CFishGenerateController>().EscapeAllFish();

	


		//アイテム生成
		if (progressController.nowState < progress.afterEnding){
			// Creates one slow can-food drop generator at a random x above the top edge;
			// RunFeverMode steers this reference sideways.
			_dropGenerator= dropGeneratorGenerator.GenerateDropGenerator (decidePos (),CDropGeneratorGenerator.GenerateSpeed.Slow,CDropGeneratorGenerator.DropFoodType.CanFood,0);
		}else{
			_dropGenerator = dropGeneratorGenerator.GenerateDropGenerator (decidePos (),CDropGeneratorGenerator.GenerateSpeed.Slow,CDropGeneratorGenerator.DropFoodType.CanFood,0);
		} 


	

		// The tree stays hidden for the phase and is shown again by FinishFeverMode.
		tree.renderer.enabled = false;

	}


	//フィーバー中に行う処理
	bool RunFeverMode(){

		bool returnFlg = false;		
		float time;

		// Timers advance only while time is not stopped, each by 1/_FPS.frameRate per call.
		if(Time.timeScale != 0.0f)
		{
			//出現パターン変更カウンター
			time = (1.0f/ _FPS.frameRate);
			directionFrame += time;
			dropFrame += time;
			stoneDropFrame += time;
				
			//回転カウント
			roteFrame ++;
		}	
		
		//フィーバー中の処理


		
		//feverタイマー
		if ( !isFever () ){

			// Returning true tells Update that the fever timer is over, so it moves on to coins
			// and the finish banner.
			returnFlg = true;


		//右左移動
		}else{

			//出現寸前の変化
			if ( directionFrame >= 1.0f*60){
				// Random.Range with ints excludes the upper bound, so one of the five entries is
				// chosen; 0.5 appears twice, so it comes up two times in five.
				direction = vec[Random.Range(0,vec.Length)];
				directionFrame = 0;
			}

			if ( _dropGenerator){

				float nextPos = direction + _dropGenerator.transform.localPosition.x;
								
				//範囲制限
				if ( ( nextPos  < worldLeftEdge || nextPos > worldRightEdge )){

					// The direction is negated before the move, so the generator turns back rather
					// than stepping out. With the generator 1 unit left of the right edge and
					// direction 1.5, nextPos lands 0.5 past the edge. Direction then becomes -1.5
					// and x ends 2.5 inside.
					direction *= -1;
				
				}
												
				_dropGenerator.transform.localPosition = new Vector3( direction + _dropGenerator.transform.localPosition.x,
				                                                      _dropGenerator.transform.localPosition.y,
				                                                      _dropGenerator.transform.localPosition.z );
			}

			//石を落とす
			if ( stoneDropFrame >= StoneFrame ){
				// With StoneFrame at 120, a stone drops each time stoneDropFrame reaches 120, and
				// then the timer restarts.
				stoneGenerator.Generate();
				stoneDropFrame = 0;
			}


			
		}


		//世界をくるくる回す
		if ( roteFrame % 10 == 0) { 
		 
			// roteFrame is incremented before this check, so the first turn comes on the tenth
			// call and three turns make a full 360 degrees.
			if ( feverFlg ) {
			
				backGroundController.BackGround.transform.rotation = Quaternion.Euler( backGroundController.BackGround.transform.rotation.eulerAngles.x,
				                                                                      backGroundController.BackGround.transform.rotation.eulerAngles.y,
				                                                                      backGroundController.BackGround.transform.rotation.eulerAngles.z + 120);
			}
		}
		                                                        

		return returnFlg;
	}




	//アイテムの位置を返す
	Vector3 decidePos (){

		// x is random between the edges set in InitFeverMode, and y is 3 units above the top edge
		// at the player's depth.
		float x = Random.Range ( worldLeftEdge , worldRightEdge  ); 
		float y = CScreen.GetWorldTopEdge ( player.transform.position.z ) + 3.0f;
		
		return new Vector3 (x ,y , player.transform.position.z );
	}

	//通常の時間経過と、アイテムを最後まで生成するかで切り替える
	bool isFever(){
		
		// The phase ends only when dropFrame has passed 600 and no CCoin objects remain, so coins
		// still present extend it past the timer.
		if (  ( dropFrame > feverFrame && CCoin.objectCount <= 0.0f ) ) {
			return false;
		}else{
			return true;
		}
	}

	//パネルが大きくなる処理の後お金の処理を行う
	void RunCalcCoin(){
		//お金表示
		//パネルの大きさを徐々に大きくする
		if ( getCoinPanel.transform.localScale.x < getMoneyDisplayScaleRate ){

			// Both axes grow by 0.1/_FPS.frameRate per frame and are clamped at 2.0 below; only x
			// decides when growth stops.
			float rate = 0.1f/_FPS.frameRate;
			getCoinPanel.transform.localScale = new Vector3( getCoinPanel.transform.localScale.x  + rate,
			                                                 getCoinPanel.transform.localScale.y  + rate,
			                                                 getCoinPanel.transform.localScale.z);


			//パネルが大きくなりすぎないよう調整
			if ( getCoinPanel.transform.localScale.x > getMoneyDisplayScaleRate ){
				getCoinPanel.transform.localScale = new Vector3( getMoneyDisplayScaleRate,
				                                                 getCoinPanel.transform.localScale.y,
				                                                 getCoinPanel.transform.localScale.z);
			}
			if ( getCoinPanel.transform.localScale.y > getMoneyDisplayScaleRate){
				getCoinPanel.transform.localScale = new Vector3( getCoinPanel.transform.localScale.x,
				                                                 getMoneyDisplayScaleRate,
				                                                 getCoinPanel.transform.localScale.z);
				                                      
			}

		//パネルのスケールが目的の大きさになったらお金処理を行う
		}else{




			//たまに加算されたスピードを上げる
			if(calcCoinCount>=10 && CTouch.checkTouch() ){
				// After at least ten single-coin steps, a touch skips ahead by paying at once
				// whatever experience the current level still needs. For example, a table value of
				// 50 and exp of 30 give value 20. Then 35 coins pay 20 and keep 15, while 12 coins
				// pay all 12.
				calcCoinCount = 0;

				//レベルアップさせるのに必要な経験値
				int value = CExpController.expTable [ CSaveData.data.level ] - CSaveData.data.exp;


				if(getCoinNum >= value){
					getCoinNum -= value;
					_player.GetComponent<CPlayer>().CalcExp( value);
				}else{
					_player.GetComponent<CPlayer>().CalcExp(getCoinNum);
					getCoinNum = 0;
				}
			}


			// Steps are timed with real time, so their pace does not depend on frame rate or time
			// scale.
			float timer = Time.realtimeSinceStartup;
			if ( timer >= calcCoinNextWorkTime ){
				if ( getCoinNum > 0 ){

					getCoinNum -- ;
						_player.GetComponent<CPlayer>().CalcExp( 1 );


						SoundManager.Instance.PlaySE (4);

					
					//カウント
					calcCoinCount ++;
					// One coin is paid every 0.1 s. After the last coin, the next check waits 2 s,
					// and that check finds no coins and sets finishCalcCoinFlg so Update moves on
					// to the banner.
					calcCoinNextWorkTime  = timer + 0.1f;

					if ( getCoinNum == 0 ){
						calcCoinNextWorkTime = timer + 2.0f;
					}
				}else {
					
			
					finishCalcCoinFlg = true;
					calcCoinNextWorkTime = timer + 2.0f;
				}
			}
			
		}
		
		
	}


	bool FinishFeverEffect(){
	
		if ( feverFinishStringGenerateFlg == false ){

			//切り替え画像をゲーム内に設置 
			_feverFinishString =((GameObject)Instantiate(prefFeverFinishString)).transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<CFeverFinishString>();
			feverFinishStringGenerateFlg = true;
			
		}else{


		}

		// Unity's null check on the component turns false once the banner destroys itself below
		// -800, which lets Update call FinishFeverMode.
		if (_feverFinishString){
			return false;
		}else{

			return true;
		}
	}


	//フィーバー終了時に行う処理
	public void FinishFeverMode(){


		// The display is only touched if it still exists.
		if ( getCoinDisplay) {
			getCoinDisplay.GetComponent<CNowMoney>().Destroy();
		}


		//フラグの初期化
		feverFlg = false;
		
		//内部処理用変数の初期化
		roteFrame = 0;


		//フレーム更新時に経過したフレームチェック用変数
		directionFrame = 0;
		dropFrame = 0;
		stoneDropFrame = 0;

		backGroundController.ChangeBackGround(BackGroundColor.normal);

		// Dropping the reference makes RunFeverMode's if check skip steering; the generator object
		// itself is not destroyed here.
		_dropGenerator = null;
		System.GC.Collect ();

		// Every entry of the saved fishAppearTime array goes back to "0" at the end of each phase,
		// forced or normal.
		for ( int i = 0 ; i < CSaveData.data.fishAppearTime.Length ; i ++ ){
			CSaveData.data.fishAppearTime[i] = "0";
		}

		tree.renderer.enabled = true;
	}

	
	/*
	 * フィーバー中に行う処理のステージ切り替えなどで中断時に呼ぶ
	 */
	public void ForcedTermination(){
		
		// Removes what the phase spawned (the drop generator and objects tagged feverString or
		// stone) before the normal reset.
		Destroy (_dropGenerator);
		//生成されてるドロップを削除
		GameObject[] feverString = GameObject.FindGameObjectsWithTag("feverString");
		foreach (GameObject obj in feverString) {
			Destroy( obj );
		}
		
		//生成されてる石を削除
		GameObject[] stone = GameObject.FindGameObjectsWithTag("stone");
		foreach (GameObject obj in stone) {
			Destroy( obj );
		}
		
		
		FinishFeverMode();
	}


	//各プロパティ
	GameObject player{
			
		// player and tree use Unity's == null, so they search by name again if the cached object
		// was destroyed.
		get{
			//settingは初回アクセス時のみ処理
			if (_player == null) {
				_player = GameObject.Find ("player");
				
			}
			return _player;
		}
	}

	GameObject tree{
		get{
			//settingは初回アクセス時のみ処理
			if (_tree == null) {
				_tree = GameObject.Find ("Tree");
				
			}
			return _tree;
		}	
	}
	
	CDropGeneratorGenerator dropGeneratorGenerator{
		get{				
			// The ?? operator checks only for a true null reference, so each GameController
			// component is found once and then cached.
			return _dropGeneratorGenerator ?? (_dropGeneratorGenerator = GameObject.Find ("GameController").GetComponent<CDropGeneratorGenerator> ());
		}
	}

	CBackGroundController backGroundController{
		get{				
			return _backGroundController ?? (_backGroundController = GameObject.Find ("GameController").GetComponent<CBackGroundController> ());
		}
	}

	CStoneGenerator stoneGenerator{
		get{		
			return _stoneGenerator ?? (_stoneGenerator = GameObject.Find ("GameController").GetComponent<CStoneGenerator> ());
		}
	}

	CProgressController progressController{
		get{		
			return _progressController ?? (_progressController = GameObject.Find ("GameController").GetComponent<CProgressController> ());
		}
	}





}
