/*
 * Drives the player character. Each Update and FixedUpdate it tracks speed to decide whether the
 * player is flying, derives a PlayerState from item, eating, drag and flying flags, and on a
 * change swaps the animation, toggles dragging and updates the fish trigger setting. Collision and
 * trigger callbacks dispatch by tag to handlers for fish, coins, items, the boss, stones and the
 * ending image. These handlers play sounds, destroy the touched object by message and update
 * shared save data. LateUpdate adds the distance moved this frame to the saved migration length.
 */
using UnityEngine;

[RequireComponent(typeof(DragScript))]
[RequireComponent(typeof(CPlayerAnimationController))]
[RequireComponent(typeof(CPlayerSizeTableReader))]
[RequireComponent(typeof(CSpriteSheet))]

[System.Serializable]
public class CPlayer : MyMonoBehaviour {

	/// <summary>
	/// Once the combo reaches 5, more fish still score through CalcAttackPoint but no longer raise
	/// it.
	/// </summary>
	private const int comboMax = 5;				//最大コンボ数

	/// <summary>
	/// Peak speed that must be exceeded in CheckVelocity for flyingFlg to be set.
	/// </summary>
	private const float FlyingVelocity = 30.0f;


	public Vector3 defaultPos = new Vector3(0,0,-2);		//デフォルト時のポジション→（初期化時、長さ制限時に使用）

	[SerializeField]GameObject prefDragCollider;				//ドラッグコライダーのオブジェクトを作るためのプレハブ

	/// <summary>
	/// Reset by ResetComboCount, capped at comboMax, and read through ComboCount.
	/// </summary>
	byte comboCount;					//連続でエサを食べた数をカウント //ステータスへ

	CExpController expController;

	CHitEffectController hitEffect;

	[SerializeField]GameObject prefHitStoneEffectRange;

	CSpriteSheet spriteSheet;

	CStatusController _statusController;

	CAttackPointController attackPointController;

	CPlayerSizeTableReader _playerSizeTableReader;

	CPlayerAnimationController _playerAnimationController;

	CFishGenerateController _fishGenerateController;		//魚の生成をコントロールするやつ

	CHitStoneEffectController _hitstoneEffectController;

	CProgressController _progressController;		//進行状況をコントロールするやつ

	CRubber rubber;

	DragScript _dragScript;

	volatile PlayerState _state;

	PlayerState oldState;

	Vector3 oldPos;
	Vector3 oldVelocity;	

	GameObject mainNail;

	/// <summary>
	/// Latest speed seen while speeding up; cleared when the player slows back inside the rubber's
	/// natural length.
	/// </summary>
	float maxVelocity;

	/// <summary>
	/// Makes setMaterial run on the first Update, after Start has fetched spriteSheet, which
	/// setMaterial restarts.
	/// </summary>
	bool wakeUpFlg;							//初期化関数を呼ぶためのフラグ

	bool touchBossFlg;					//エネミーと触れたらtrueです

	/// <summary>
	/// While true, further boss trigger contacts deal no damage; Update clears it after 120 counted
	/// frames.
	/// </summary>
	bool touchBossTrigger;					//ボスとトリガーで触れているかどうか
	bool eatingFlg;						//摂食判定
	bool eatAbleFlg;							//摂食可能判定
	bool speedUpFlg;

	public bool flyingFlg;					//飛ぶ状態かどうか

	bool _itemFlg;

	int touchBossTriggerFrame;				//触れ続けている時間（太りすぎていることによる処理で使用

	/// <summary>
	/// Static, so it is shared by every player instance; reset to true in each Awake and toggled by
	/// StopGenerateComment and StartGenerateComment.
	/// </summary>
	static bool canGenerateComment;					//喋りを生成する可能か

	// Use this for initialization
	void Awake () {
		canGenerateComment = true;
		oldPos = new Vector3(0,0,0);
		wakeUpFlg = true;
		touchBossFlg = false;
		touchBossTrigger = false;
		eatingFlg = false;
		eatAbleFlg = false;
		flyingFlg = false;
		itemFlg = false;
		state = PlayerState.idle;
		oldState = PlayerState.idle;
		oldVelocity = new Vector3(0,0,0);	//0を代入

		// The drag collider is a separate object told to follow this player through its Target
		// setter.
		GameObject tmpObj = (GameObject)Instantiate(prefDragCollider);			//ドラッグ判定用のコライダーオブジェクトを生成
		tmpObj.GetComponent<CDragCollider>().Target = this.gameObject;
	
		// The animation table must exist before ChangeAnimation indexes it, so it is built here;
		// Unity also calls that public Start later, rebuilding the same table and resetting to
		// animation 0.
		playerAnimationController.Start();
		playerAnimationController.ChangeAnimation(PlayerState.idle);
	}

	// Start is called before the first frame update
	void Start () {
		expController = GameObject.Find("GameController").GetComponent<CExpController>();
		ResetComboCount();
		hitEffect = GameObject.Find ("GameController").GetComponent<CHitEffectController>();
		spriteSheet = this.GetComponent<CSpriteSheet>();
		attackPointController = GameObject.Find ("GameController").GetComponent<CAttackPointController> ();
		// Uses the saved evolutionState as an index into the size table.
		SetPlayerSize ();
		mainNail = GameObject.Find ("mainNail");
		rubber = GameObject.Find ("rubberGenerator").GetComponent <CRubber>();
	}

	// Update is called once per frame
	void Update () {
		if(wakeUpFlg)					//初回Update時
		{
			wakeUpFlg=false;
			setMaterial();
		}

		if(touchBossTrigger)
		{
			touchBossTriggerFrame++;			//とどまっていいる時間をカウント

			// About two seconds at 60 frames per second; after that the next boss trigger contact
			// can deal damage again.
			if(touchBossTriggerFrame>=120)					///ボスの上にいて2秒たったら
			{
				touchBossTrigger = false;
			}
		}

		// These checks run in both Update and FixedUpdate, so oldVelocity holds the velocity from
		// whichever of the two ran last.
		CheckVelocity ();
		CheckPlayerState ();
	}

	void FixedUpdate()
	{
		CheckVelocity ();
		CheckPlayerState ();
		// After a boss collision, the next FixedUpdate makes the player's collider a trigger, so
		// later boss contact reaches HitBossTrigger instead of HitBoss.
		if(touchBossFlg)
		{
			collider.isTrigger = true;			//プレイヤーのコライダーをトリガーか否かを選択できるモードにする
			touchBossFlg = false;
		}
	}

	void LateUpdate()
	{
		// Distance must be measured before oldPos is overwritten, otherwise it would always add
		// zero.
		CalcMigrationLength();
		oldPos = transform.position;
	}

	/// <summary>
	/// Each handler checks its own tag, so at most one of them acts on a given object.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		HitFish (collision.gameObject);
		HitCoin (collision.gameObject);
		HitBoss (collision.gameObject);
		HitEndingTrueImage (collision.gameObject);
		HitStone (collision.gameObject);
	}

	void OnCollisionExit(Collision collision)
	{
	}

	void OnTriggerExit(Collider collision)
	{
		if(collision.gameObject.tag == "boss")
		{
			// Clears the ride flag that HitBossTrigger set on the boss.
			collision.gameObject.GetComponent<CBoss>().IsPlayerRide = false;
		}
	}

	void OnTriggerEnter(Collider collision)
	{
		HitCoin (collision.gameObject);
		HitItem1 (collision.gameObject);
		HitItem2 (collision.gameObject);
		HitItem3 (collision.gameObject);
		HitBossTrigger (collision.gameObject);
	}


	void HitFish (GameObject gameObject)
	{
		if(gameObject.tag == "fish")
		{
			if (comboCount < comboMax)
			{
				comboCount++;
			}

			attackPointController.CalcAttackPoint();

			//SE-----
			switch(gameObject.name){
			case "prefStayFish(Clone)":
				SoundManager.Instance.PlaySE (3);
				eatingFlg = true;
				break;
			case "prefFish(Clone)":
				SoundManager.Instance.PlaySE (1);
				eatingFlg = true;
				break;
			case "prefFastFish(Clone)":
				SoundManager.Instance.PlaySE (2);
				eatingFlg = true;
				break;
			case "prefRareFish(Clone)":
				SoundManager.Instance.PlaySE (0);
				break;
			}
			//----------
			gameObject.SendMessage ("DestroyFishWithEffect",true);
			hitEffect.effectFlg = true;
		}
	}

	void HitCoin (GameObject gameObject)
	{
		if(gameObject.tag == "coin")
		{
			// RequireReceiver makes Unity log an error if the touched object has no Destroy
			// method.
			gameObject.SendMessage("Destroy",SendMessageOptions.RequireReceiver);
			SoundManager.Instance.PlaySE (4);
		}
	}
	void CreateMessage()
	{
		// Random.Range on ints returns 0 to 9, so 0 to 3 pass, giving a 40 percent chance per item
		// while comments are enabled.
		if(canGenerateComment && UnityEngine.Random.Range(0,10) < 4)
		{
			CGetItemMessageFactory.CreateMessageInstance(CSaveData.data.evolutionState);
		}
	}
	void HitItem1 (GameObject gameObject)
	{
		if(gameObject.tag == "item1")
		{
			// item1 raises status1 by 10 and item2 lowers it by 10, while item3 leaves the status
			// unchanged.
			CalcStatus (10);
			gameObject.SendMessage("Destroy",SendMessageOptions.RequireReceiver);
			SoundManager.Instance.PlaySE (5);
			CreateMessage();
		}
	}

	void HitItem2 (GameObject gameObject)
	{
		if(gameObject.tag == "item2")
		{
			CalcStatus (-10);
			// During tutorial2, picking up item2 also notifies the tutorial object.
			if(progressController.nowState == progress.tutorial2)			//チュートリアル2だったら
			{
				GameObject.FindWithTag("tutorial").GetComponent<CTutorial2>().coinGetFlg = true;				//コインをゲットしたことをチュートリアルのオブジェクトに伝える
			}
			gameObject.SendMessage("Destroy",SendMessageOptions.RequireReceiver);
			SoundManager.Instance.PlaySE (5);
			CreateMessage();
		}
	}

	void HitItem3 (GameObject gameObject)
	{
		if(gameObject.tag == "item3")
		{
			gameObject.SendMessage("Destroy",SendMessageOptions.RequireReceiver);
			SoundManager.Instance.PlaySE (5);
			CreateMessage();
		}
	}

	void HitBoss(GameObject gameObject)
	{
		if(gameObject.tag == "boss")
		{
			// Bounces off the boss by reversing x and y velocity, ends the current drag, and sets
			// the boss's DamageAbleFlg to false.
			rigidbody.velocity = new Vector3(rigidbody.velocity.x * -1,rigidbody.velocity.y * -1,rigidbody.velocity.z);
			GetComponent<DragScript>().OnMouseUp();
			gameObject.GetComponent<CBoss>().DamageAbleFlg = false;
			SoundManager.Instance.PlaySE (9);
		}
	}

	void HitBossTrigger(GameObject gameObject)
	{
		if(gameObject.tag == "boss")
		{
			// No damage is dealt while the player is being dragged.
			if(this.GetComponent<DragScript>().IsDrag)
			{
				return ;
			}
			if(!touchBossTrigger)								//前回のHitTriggerに触れていたフレームから判定を消していなかった場合(物理演算による誤判定)
			{
				gameObject.SendMessage ("TakeDamage",SendMessageOptions.RequireReceiver);
				gameObject.GetComponent<CBoss>().IsPlayerRide = true;
				touchBossTrigger = true;
				touchBossTriggerFrame = 0;
			}
		}
	}

	void HitEndingTrueImage(GameObject gameObject)
	{
		if(gameObject.tag == "endingTrueImage")
		{
			CDropGeneratorGenerator dropGeneratorGenerator = GameObject.Find ("GameController").GetComponent<CDropGeneratorGenerator>();
			CPlayer player = GameObject.Find ("player").GetComponent<CPlayer>();
			dropGeneratorGenerator.GenerateDropGenerator(gameObject.transform.position, player.ComboCount, 0 ,0);			//いきなりドロップジェネレータを呼ぶことはできない
			GameObject.Find ("GameController").GetComponent<CHitEffectGenerator>().GenerateHitEffect(gameObject.transform.position);
			GameObject.Find ("GameController").GetComponent<CParticleGenerator>().GenerateParticle(0,gameObject.transform.position);
			// After the drop, hit effect and particle, the ending object is told to remove the
			// image.
			GameObject.FindWithTag("endingTrue").GetComponent<CEndingTrue>().DestroyImage();
		}
	}

	void HitStone(GameObject gameObject)
	{
		// A false first element from CheckScreenOut counts as on screen, so stones hit while off
		// screen are ignored.
		if(CScreen.CheckScreenOut(this.gameObject,false)[0] == false && gameObject.tag == "stone")				//画面内にいて、石に当たったら
		{
			gameObject.SendMessage("Destroy",SendMessageOptions.RequireReceiver);
			hitstoneEffectController.StartEffect();

			SoundManager.Instance.PlaySE (15);
		}
	}


	void CheckPlayerState()
	{
		// The state is recomputed on every call, but PlayerStateChanged runs only on a transition,
		// so animation and drag setup are not reset each frame.
		state = ChangePlayerState ();
		if(state != oldState)			//前回のプレイヤーの状態と、今現在のプレイヤーの状態が違うなら
		{
			PlayerStateChanged();
		}
		oldState = state;
	}

	//プレイヤーの状態が変わったら実行する関数
	void PlayerStateChanged()
	{
		// The state's numeric value is used as the animation index.
		playerAnimationController.ChangeAnimation(state);

		if(state == PlayerState.eat)
		{
			dragScript.enabled = false;
		}
		else
		{
			dragScript.enabled = true;
		}

		// Only the two moving states allow eating; the fish generator receives the opposite value,
		// false while moving and true in every other state.
		if(state == PlayerState.moveRight || state == PlayerState.moveLeft)
		{
			eatAbleFlg = true;
		}
		else
		{
			eatAbleFlg = false;
		}

		fishGenerateController.ChangeAllFishTrigger (!eatAbleFlg);
	}

	PlayerState ChangePlayerState()
	{
		// Priority is item, then eat, then drag, then flying (x velocity of 0 counts as right),
		// otherwise idle.
		PlayerState tmpState;
		if(_itemFlg)
		{
			tmpState = PlayerState.item;
		}
		else if(eatingFlg)
		{
			tmpState = PlayerState.eat;
		}
		else if(dragScript.IsDrag) 
		{
			tmpState = PlayerState.touch;
		}
		else if(flyingFlg)
		{
			if(this.gameObject.rigidbody.velocity.x >= 0)
			{
				tmpState = PlayerState.moveRight;
			}
			else tmpState = PlayerState.moveLeft;
		}
		else 
		{
			tmpState = PlayerState.idle;
		}
		return tmpState;
	}

	void CheckVelocity()
	{
		// Equal or rising speed stores the current speed and sets flyingFlg once it exceeds 30, so
		// a speed of 35 flies and 25 does not.
		if(oldVelocity.magnitude <= rigidbody.velocity.magnitude)				//加速しているなら
	{
		maxVelocity = rigidbody.velocity.magnitude;

		speedUpFlg = true;
		if(maxVelocity > FlyingVelocity)
		{
			flyingFlg = true;
		}
	}
	 else										//減速しているなら
	{
			// Distance in the x-y plane from the nail the rubber hangs from.
			float length = new Vector2(gameObject.transform.position.x - mainNail.transform.position.x,gameObject.transform.position.y - mainNail.transform.position.y).magnitude;


		// The reset happens only after a speed-up and once the player is back inside the rubber's
		// natural length; flyingFlg is cleared only if the stored speed was 30 or less, otherwise
		// it keeps its value.
		if(length < rubber.naturalLength && speedUpFlg)
			{
				if(maxVelocity<=FlyingVelocity)				//たとえ釣竿の輪ゴム限界より釣り上げた魚が上に行っても、その後まっすぐ落ちていったなら飛んでいるフラグは自然にtrueのままになる
				{
					flyingFlg = false;
				}
			
		maxVelocity = 0;
		speedUpFlg = false;
	}}
			oldVelocity = rigidbody.velocity;
	}

	private void CalcMigrationLength()				//移動距離を求める
	{
		// Adds the x-y distance moved since the last LateUpdate to the saved total.
		CSaveData.data.migrationLength += new Vector2 (transform.position.x - oldPos.x, transform.position.y - oldPos.y).magnitude;
	}

	public Rigidbody CopyRigidBodyAndDestroy()
	{
		// Destroy is deferred to the end of the frame, so the returned reference is usable only
		// during the current frame.
		Rigidbody tmp = this.gameObject.rigidbody;
		Destroy (rigidbody);
		return tmp;
	}

	public void SetPlayerSize()			//プレイヤーサイズを抽出して設定
	{
		// The evolutionState value indexes SizeList, and the entry is cast to Vector3.
		transform.localScale = (Vector3)playerSizeTableReader.SizeList[CSaveData.data.evolutionState];
	}

	public void setMaterial()
	{
		// Loads the Resources material named after evolutionState 0 to 18; any other value keeps
		// the current material, and the sprite sheet is restarted either way.
		switch(CSaveData.data.evolutionState)				//今いる文脈によって切り替える
		{
		case 0:renderer.material = (Material)Resources.Load("0");
			break;
		case 1:renderer.material = (Material)Resources.Load("1");
			break;
		case 2:renderer.material = (Material)Resources.Load("2");
			break;
		case 3:renderer.material = (Material)Resources.Load("3");
			break;
		case 4:renderer.material = (Material)Resources.Load("4");
			break;
		case 5:renderer.material = (Material)Resources.Load("5");
			break;
		case 6:renderer.material = (Material)Resources.Load("6");
			break;
		case 7:renderer.material = (Material)Resources.Load("7");
			break;
		case 8:renderer.material = (Material)Resources.Load("8");
			break;
		case 9:renderer.material = (Material)Resources.Load("9");
			break;
		case 10:renderer.material = (Material)Resources.Load("10");
			break;
		case 11:renderer.material = (Material)Resources.Load("11");
			break;
		case 12:renderer.material = (Material)Resources.Load("12");
			break;
		case 13:renderer.material = (Material)Resources.Load("13");
			break;
		case 14:renderer.material = (Material)Resources.Load("14");
			break;
		case 15:renderer.material = (Material)Resources.Load("15");
			break;
		case 16:renderer.material = (Material)Resources.Load("16");
			break;
		case 17:renderer.material = (Material)Resources.Load("17");
			break;
		case 18:renderer.material = (Material)Resources.Load("18");
			break;
		}
		spriteSheet.Start();
	}

	public void ResetComboCount()
	{
		comboCount = 0;
	}

	public void CalcExp (int num)
	{
		CSaveData.data.exp += num;
		// LevelUpCheck runs on the updated total.
		expController.LevelUpCheck();
	}

	private void CalcMoney(int money)
	{
		CSaveData.data.money += money;
	}

	private void CalcStatus(int status)
	{
		// status1 is clamped to -100..100 after each change, so 95 + 10 gives 100; the status
		// string check then runs on the clamped value.
		CSaveData.data.status1 += status;
		if(CSaveData.data.status1 >= 100)
		{
			CSaveData.data.status1 = 100;			//下限、上限を決める
		}

		if(CSaveData.data.status1 <= -100)
		{
			CSaveData.data.status1 = -100;
		}

		CStatusString.CheckNowState ();
	}

	//コメント

	public static void StopGenerateComment()			//コメントの生成をストップしたいとき
	{
		// Removes every comment already under "CatCommentPanel" as well as blocking new ones.
		foreach(Transform child in GameObject.Find("CatCommentPanel").transform)
		{
			Destroy(child.gameObject);
		}
		canGenerateComment = false;
	}

	public static void StartGenerateComment()			//コメントの生成をスタートさせたいとき
	{
		canGenerateComment = true;
	}
	//プロパティ

	public byte ComboCount			//コンボ数を返す
	{
		get{ return comboCount;}
	}

	public bool EatingFlg			//摂食中かどうか
	{
		get{
			return eatingFlg;
		}
		set{
			eatingFlg = value;
		}
	}

	public bool EatAbleFlg
	{
		get{
			return eatAbleFlg;
		}
		set{
			eatAbleFlg = value;
		}
	}

	/// <summary>
	/// These private properties look up their component on first access and cache it; the
	/// GameController ones need an object of that name in the scene.
	/// </summary>
	private DragScript dragScript
	{
		get{
			return _dragScript ?? (_dragScript =  this.GetInterfaceComponent<DragScript>());
		}
	}

	private CPlayerAnimationController playerAnimationController
	{
		get{ return _playerAnimationController ?? (_playerAnimationController = gameObject.GetComponent<CPlayerAnimationController>()); }
	}

	private CPlayerSizeTableReader playerSizeTableReader
	{
		get { return _playerSizeTableReader ?? (_playerSizeTableReader = gameObject.GetComponent<CPlayerSizeTableReader>()); }
	}

	private CFishGenerateController fishGenerateController
	{
		get { return _fishGenerateController ?? (_fishGenerateController = GameObject.Find ("GameController").GetComponent<CFishGenerateController>()); }
	}

	private CStatusController statusController
	{
		get { return _statusController ?? (_statusController = GameObject.Find("GameController").GetComponent<CStatusController>()); }
	}

	/// <summary>
	/// Write-only; setting it to true forces the item state on the next state check.
	/// </summary>
	public bool itemFlg
	{
		set
		{
			_itemFlg = value;
		}
	}

	public PlayerState state
	{
		get{ return _state; }
		set{ _state = value; }
	}

	private CHitStoneEffectController hitstoneEffectController
	{
		get{ return _hitstoneEffectController ?? (_hitstoneEffectController = GameObject.Find("GameController").GetComponent<CHitStoneEffectController>()); }
	}

	private CProgressController progressController
	{
		get{ return _progressController ?? (_progressController = GameObject.Find("GameController").GetComponent<CProgressController>()); }
	}
}
