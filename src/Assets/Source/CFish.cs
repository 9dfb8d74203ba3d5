/*
 * Base behavior for a fish: a state machine that runs only while the game is unpaused and time is
 * at normal scale. It alternates between waiting for waitFrame and a short or long move in a
 * random direction, turned away from any screen edge the fish has crossed. A separate escape state
 * flies the fish straight away from the player until it leaves the screen. Movement during moves
 * is delegated to a CFishMove built per move phase. Destroying a fish unregisters it with the
 * generator and, when caught, spawns a drop and grants experience.
 */
using UnityEngine;

public class CFish : MonoBehaviour {
	/// <summary>
	/// Experience granted by DestroyFish on a catch, except for type 3.
	/// </summary>
	protected int expNum = 1;


	/*魚の状態を表現する列挙型*//*********/
	protected enum State{
		wait = 0,
	    moveShort = 1,
		moveLong = 2,
		escapeFromPlayer = 3,


	};
	/**********************************/
	
	protected const int waitFrame = 1*60;		//何フレーム動かずにいるか
	
	private const int longMoveFrame = 1*60;	//何フレーム遠距離移動を続けるか
	/// <summary>
	/// 0.5*60 gives 30, which fits in a byte.
	/// </summary>
	private const byte shortMoveFrame = (byte)(0.5f*60);	//何フレーム近距離移動を続けるか
	
	
	
	private const float normalMoveSpeed = 0.1f;			//魚の通常移動時の速度
	
	
	
	//魚のステータス
	protected byte type;				//魚の種類を表現する変数 1:白 2:緑,3:赤,4:青	
	/// <summary>
	/// Kept in units of π while it is chosen and checked, then multiplied by π before moving.
	/// </summary>
	protected float direction;			//移動方向(角度 ラジアン)
	protected Vector2 directionSign;		//魚の移動方向の正負
	protected float frame;
	protected State state;		//現在の魚の状態
	protected float moveSpeed;	//FISH_MOVE_SPEED(通常はposition座標変更の速さであるが移動バグにより値を調整している)
	
	private GameObject _mainNail;
	protected CFishGenerateController _fishGenerator;		//魚をDestroyしてもらうときのため
	private CParticleGenerator _particleGenerator;
	private CHitEffectGenerator _hitEffectGenerator;
	private CNumberTextureGenerator _numberTextureGenerator;
	private CCrossGenerator _crossGenerator;

	/// <summary>
	/// fishGenerator and fishGenerateController both resolve the same GameController component,
	/// each with its own cache.
	/// </summary>
	private CFishGenerateController _fishGenerateController;


	protected CFishMove _fishMove;
	
	
	void Awake(){
		direction = 0;
		frame = 0;
		state = State.wait;
		moveSpeed = normalMoveSpeed;
	}
	
	protected CParticleGenerator particleGenerator{
		get{		
			return _particleGenerator ?? (_particleGenerator = GameObject.Find ("GameController").GetComponent<CParticleGenerator> ());
		}
	}
	
	protected CHitEffectGenerator  hitEffectGenerator {
		get{		
			return _hitEffectGenerator ?? ( _hitEffectGenerator = GameObject.Find("GameController").GetComponent<CHitEffectGenerator>() );
		}
	}
	
	private CNumberTextureGenerator numberTextureGenerator{
		get{		
			return _numberTextureGenerator ?? ( _numberTextureGenerator = GameObject.Find ("GameController").GetComponent<CNumberTextureGenerator> () );
		}
	}
	
	protected GameObject mainNail{
		get{
			//settingは初回アクセス時のみ処理
			if (_mainNail == null) {
				_mainNail = GameObject.Find("mainNail");
				
			}
			return _mainNail;
		}
		
	}
	
	protected  CFishGenerateController fishGenerateController{
		//settingは初回アクセス時のみ処理
		get{
			return _fishGenerateController ?? (_fishGenerateController = GameObject.Find ( "GameController" ).GetComponent<CFishGenerateController>());
		}	
	}
	
	protected CFishGenerateController fishGenerator{
		get{
			if (_fishGenerator == null)
			{
				_fishGenerator = GameObject.Find ( "GameController" ).GetComponent<CFishGenerateController>();
			}
			return _fishGenerator;
		}
	}

	protected CCrossGenerator crossGenerator{
		get{		
			return _crossGenerator ?? (_crossGenerator = GameObject.Find ("GameController").GetComponent<CCrossGenerator> ());
		}
	}

	protected virtual void Start () {
		type = 1;

	}
	
	void Update () {
		// Paused frames skip the state machine entirely, and RunState further requires a time
		// scale of exactly 1.
		if (!CFrameController.pauseFlg)
		{
			RunState ();
		}
	}
	
	protected virtual void RunState(){
	
		//状態に応じた処理
		if ( Time.timeScale == 1.0f ){
			switch( state ){
				
			case State.wait:
				Wait();
				break;
				
			case State.moveLong:
				Move(longMoveFrame);
				break;
				
			case State.moveShort:
				Move(shortMoveFrame);
				break;
				
			case State.escapeFromPlayer:
				EscapeFromPlayer();
				break;
			}
		}
		
	}
	
	//指定フレーム数だけ移動し、指定フレーム経過後animationを変更する
	public virtual void Move ( int moveFrame ){
		if (_fishMove == null)
		{
			// A mover is created on the first frame of a move phase with the direction and speed
			// current at that moment; later frames reuse it until it reports the move finished.
			_fishMove = new CFishMove(gameObject, mainNail, moveFrame, moveSpeed, direction);
		}

		CFishMove.MoveResult result = _fishMove.Move();
		
		//移動方向に合わせて魚の画像を反転
		if ( result.directionSign.x == -1){
			ReverseFishImage();
		}

		if (result.isMoveFinish)
		{
			state = State.wait;
			// Clearing the mover makes the next move phase build a fresh one with the new
			// direction.
			_fishMove = null;
		}

	}

	private void Wait(){		//特定時間経過後、方向を決める
		
		//経過フレーム
		frame += (1.0f/ _FPS.frameRate);
		
		//特定時間経過後処理に入る
		if (frame >= waitFrame){
			frame = 0;
			
			//次の移動方向をランダムで決め、画像を反転する
			float dir1 = 0;
			float dir2 = 0;
			
			bool outLeft = false;
			bool outRight = false;
			bool outTop = false;
			bool outBottom = false;
			// The out-of-screen flags decide the range of the random angle, in units of π.
			bool[] checkDir = CScreen.CheckScreenOut(gameObject,true);
			outLeft = checkDir[(int)Direction.left];
			outRight= checkDir[(int)Direction.right];
			outTop = checkDir[(int)Direction.up];
			outBottom = checkDir[(int)Direction.down];

			//移動方向を制限（単位はπ）
			if (outLeft == true){
				if(outTop == true) {
					dir1 = 1.5f;
					dir2 = 2.0f;
				}
				else if(outBottom == true) {
					dir1 = 0.0f;
					dir2 = 0.5f;
				}
				else{
					dir1 = 1.5f;
					dir2 = 2.5f;
				}
			}
			else if (outRight== true){
				if(outTop == true) {
					dir1 = 1.0f;
					dir2 = 1.5f;
				}
				else if(outBottom == true) {
					dir1 = 0.5f;
					dir2 = 1.0f;
				}
				else{
					dir1 = 0.5f;
					dir2 = 1.5f;
				}
			}
			else if (outTop == true) {
				dir1 = 1.0f;
				dir2 = 2.0f;
			}
			else if (outBottom == true) {
				dir1 = 0.0f;
				dir2 = 1.0f;
			}
			else{
				dir1 = 0.0f;
				dir2 = 2.0f;
			}

			direction = Random.Range ( dir1, dir2 );
			directionSign = new Vector2(1 ,1);
			
			//向きを決定
			DecideFishImageDirection();
			direction *= Mathf.PI;
			
			
			//遠距離か近距離か決め、状態を変更する
			int Range = Random.Range ( 0 , 2 );
			if ( Range == 0 ){
				state = State.moveShort;
			}else {
				state = State.moveLong;
			}
			
		}
	}
	
	protected void InitEscapeFromPlayer(){
		
		GameObject player = GameObject.Find ( "player" );
		
		Vector2 direction2 =  new Vector2( transform.position.x - player.transform.position.x , transform.position.y - player.transform.position.y ).normalized;
		
		//逃げる方向を計算
		direction = Mathf.Acos ( direction2.x / Mathf.Sqrt( direction2.x * direction2.x + direction2.y * direction2.y) ) / Mathf.PI;
		directionSign = new Vector2(1 ,1);
		
		//逃げる方向を決める（回転方向が右回りだったら逆回転する）
		Vector3 cross = Vector3.Cross ( new Vector3( direction2.x , direction2.y , 0 ), new Vector3(1,0,0));
		// The cross product with (1,0,0) has z equal to -y, so a fish below the player gets a
		// negative angle. For example, directly below gives direction2 (0,-1) and acos 0.5. Then z
		// is 1, and direction becomes -0.5π, straight down.
		if ( cross.z > 0){
			direction *= -1;
		}
		
		//左右反転
		DecideFishImageDirection();
		
		direction *= Mathf.PI;
		
		//移動速度変更
		moveSpeed = normalMoveSpeed;
		
		state = State.escapeFromPlayer;
		
	}
	
	protected void EscapeFromPlayer(){
		
		moveSpeed = 1.0f;
		
		// Moves 1 unit per frame along the escape angle, scaled by Time.timeScale rather than
		// frame rate.
		transform.position = (new Vector3( transform.position.x + Mathf.Cos ( direction ) * moveSpeed * Time.timeScale ,
		                                  transform.position.y + Mathf.Sin ( direction ) * moveSpeed * Time.timeScale ,
		                                  transform.position.z) );
		
		if (CScreen.CheckScreenOut(gameObject,false)[0]){
			// Leaving the screen removes the fish with no drop or experience.
			DestroyFish(false);
		}
	}
	
	protected void DecideFishImageDirection(){
		
		//右方向
		if ( 0.5f <= direction  &&  direction <= 1.5f ){
			transform.localScale = new Vector3( Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z );
		//左方向	
		} else {
			transform.localScale = new Vector3( Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z );
		}
		
		
	}
	
	//向いている方向を変える
	protected void ReverseFishImage() {
		transform.localScale = new Vector3( transform.localScale.x*-1 , transform.localScale.y , transform.localScale.z );
	}	



		
	
	protected void ChengeDirectionSign(Vector2 checkDirectionSign){
		
		// Passing -1 for a component flips that axis of the stored sign, while 1 leaves it.
		directionSign.x *= checkDirectionSign.x;
		directionSign.y *= checkDirectionSign.y;
		
	}
	
	//魚があたりエフェクトを表示後消える
	protected virtual void DestroyFishWithEffect( bool dropFlg ){
		
		if (dropFlg){
			// The hit effect is shown only when dropFlg is set.
			RunEffect ();
		}
		DestroyFish( dropFlg );
	}
	
	//魚を削除
	protected virtual void DestroyFish( bool dropFlg ){
		// Unregistering first keeps the generator's list free of the object destroyed at the end.
		fishGenerator.RemoveFish( gameObject );
		if ( dropFlg ){
			//アイテム生成
			CDropGeneratorGenerator dropGeneratorGenerator = GameObject.Find("GameController").GetComponent<CDropGeneratorGenerator>();
			CPlayer player = GameObject.Find("player").GetComponent<CPlayer> (); 

			// The drop uses the fish's type, and type 3 grants no experience.
			dropGeneratorGenerator.GenerateDropGenerator ( transform.position , 3 , type);

			//経験値,元気ゲージ加算
			if (type != 3)
			{
				player.CalcExp(expNum);
			}

		}
		
		Destroy( gameObject );
	}
	
	//エフェクトを生成
	protected virtual void RunEffect(){		
		GameObject.Find("GameController").GetComponent<CHitEffectController>().SetEffect(EffectType.fishBone , transform.position );
	}
}
