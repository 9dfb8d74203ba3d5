/*
 * Plays the item-use effect on a target board as a state machine driven from Update. Set
 * pressedButtonNum first, then call StartEffect. The target then turns about z until it sits at
 * 180 degrees. Next an item sprite flies along a quadratic curve from the pressed button, and
 * after it lands a heart rises and the used count appears. Finally the status board is shown. The
 * states run Init, Rote, Item, Heart, StatusBoard and back to None, where effectFinishFlg turns
 * true and the buttons can be pressed again. Objects named GameController and player are found by
 * name on first use and cached.
 */
using UnityEngine;

public class CItemEffect : MonoBehaviour {
	//定数
	private const float DeltaY = 1.0f;
	/// <summary>
	/// Heart end threshold: frame grows by 1/_FPS.frameRate on each update, and the heart finishes
	/// once frame reaches this value.
	/// </summary>
	private const byte EffectFrame = 40;
	//---------------------
	[SerializeField]
	private GameObject prefHeart;
	[SerializeField]
	private GameObject[] prefItemSprite;
	/// <summary>
	/// Each update adds roteSpeed divided by _FPS.frameRate to the target's angles; InitRote picks
	/// the sign of z.
	/// </summary>
	private Vector3 roteSpeed;

	/// <summary>
	/// Current step of the effect; RunEffect switches on it every Update, and None means idle.
	/// </summary>
	private ItemEffectState state = ItemEffectState.None;
	private GameObject heart;
	private GameObject item;
	//スプライトボードクラス
	private GameObject target;

	/// <summary>
	/// Number sprite for the used count; GenerateUsedItemNum builds it only while this is null or
	/// destroyed.
	/// </summary>
	private GameObject usedItemNum;
	//ボタンを押した時回転する角度
	private float speed = 5;

	//光が見えなくなるのが180°になっていないため回転している方向の前後で光の増減が逆の場合停止するための変数
	private float oldSign;

	//そのイベントの再生時間
	private float frame;

	//押されたボタンの番号（0:Left, 1:Right）
	private byte _pressedButtonNum;
	//各オブジェクトのクラス（名称が分かっている場合は入力している）

	private CButtonController _buttonController;
	private CPlayerAnimationController _playerAnimationController;
	private CNumberTextureGenerator _numberTextureGenerator;
	private CStatusBoardController _statusBoardController;
	private CPlayer _cplayer;
	//インスタンスを作る前に（Startなどで）初期化してはいけない
	private CQuadraticCurve quadraticCurve;
	private bool _effectFinishFlg = false;
	private enum ItemEffectState{
		Init,
		Rote,
		Heart,
		Item,
		StatusBoard,
		None
	}

	//初期化
	void Start(){
		state = ItemEffectState.None;
		oldSign = 0;
		effectFinishFlg = false;
	}

	void Update(){
		RunEffect ();
	}
	void RunEffect(){
		switch (state) {
			case ItemEffectState.None://処理を行っていない状態
				break;
			case ItemEffectState.Init:
					InitRote();
				break;
			case ItemEffectState.Rote:
					// Rote returns true only when z is exactly 180 on entry. When it snaps the
					// angle itself it calls FinishRoat directly and returns false, and by then the
					// state has already moved to Item.
					if(Rote()){
						//////////////////////////////////////////初期化
						FinishRoat();
					}
				break;
			case ItemEffectState.Heart:
					if(Heart()){
						FinishHeartEffect();
					}
					// Runs on every Heart update, including the one that ends the heart, but the
					// number is built only once while usedItemNum is unset.
					GenerateUsedItemNum (1);//使用したアイテム個数を表示
				break;
			case ItemEffectState.Item:
				Item();
				break;
			case ItemEffectState.StatusBoard:
					// Waits for the status board's animation flag to drop before going idle.
					if(statusBoardController.animationFlg == false){
						FinishUpdateStatusBoard();
					}
				break;
		}

	}
	//再生スタートクラス
	public void StartEffect(GameObject obj){
		// oldSign must go back to 0 so that Rote's first step skips the sign comparison.
		effectFinishFlg = false;
		oldSign = 0;
		target = obj;
		state = ItemEffectState.Init;
	}

	void InitRote(){
		// Angles above 180 turn negatively and the rest positively, so z heads to 180 the short
		// way round; e.g. z = 300 steps by -5/_FPS.frameRate per update.
		if (target.transform.rotation.eulerAngles.z > 180) {
			roteSpeed = new Vector3 (0, 0, -1 * speed);
		} else {
			roteSpeed = new Vector3 (0, 0, +1 * speed);
		}
		state = ItemEffectState.Rote;
	}

	bool Rote(){
		if (target.transform.rotation.eulerAngles.z != 180) {
			Vector3 nowRote = target.transform.rotation.eulerAngles;
            // Sign of z - 180: -1 below 180 and +1 above; z = 180 never reaches this line, so the
            // division is never by zero.
            float sign = (target.transform.rotation.eulerAngles.z - 180)/Mathf.Abs (target.transform.rotation.eulerAngles.z - 180);
			target.transform.rotation = Quaternion.Euler (target.transform.rotation.eulerAngles.x + roteSpeed.x/_FPS.frameRate, target.transform.rotation.eulerAngles.y + roteSpeed.y/_FPS.frameRate, target.transform.rotation.eulerAngles.z + roteSpeed.z/_FPS.frameRate);
            // A sign flip between updates means the step crossed 180, e.g. 179.9 to 180.1, so the
            // angle is snapped to exactly 180 and the item stage starts.
            if (oldSign != 0) {
                if(sign/Mathf.Abs(sign) != oldSign/Mathf.Abs(oldSign) || nowRote.z == 180){
                    target.transform.rotation = Quaternion.Euler (0, 0, 180);
                    FinishRoat();
                }
            }
            oldSign = sign;
		} else {
			return true;
		}
		return false;
	}

	void FinishRoat(){
		// The heart is created here but only moves in the Heart state, after the item sprite has
		// finished its flight.
		InitHeart ();
		state = ItemEffectState.Item;
		InitItem ();
	}

	void InitHeart(){
		heart = Instantiate (prefHeart,CScreen.ReturnUnchangedWorld(target.transform.position,-30), prefHeart.transform.rotation) as GameObject;
		frame = 0;
	}


	bool Heart(){
		float deltaTime = 1 / _FPS.frameRate;
		frame +=  deltaTime;
		// By the end the heart has risen about DeltaY times EffectFrame, 40 units.
		heart.transform.position = new Vector3 (heart.transform.position.x, heart.transform.position.y + DeltaY * deltaTime, heart.transform.position.z);
		if (frame >= EffectFrame) {
			return true;
		}
		return false;
	}

	void InitItem(){
		// _pressedButtonNum indexes both itemButton and prefItemSprite, and only 0 or 1 take the
		// branch below.
		GameObject parent = buttonController.itemButton [_pressedButtonNum].transform.FindChild ("Camera/Anchor/PanelButton").gameObject;
		item = Instantiate (prefItemSprite[_pressedButtonNum], parent.transform.FindChild ("Image Button").transform.localPosition, prefItemSprite[_pressedButtonNum].transform.rotation) as GameObject;
		item.AddComponent (typeof(CQuadraticCurve));
		if (_pressedButtonNum == 0 || _pressedButtonNum == 1) {
			parent.transform.localPosition = new Vector3 (parent.transform.localPosition.x,parent.transform.localPosition.y,-55.0f);
			item.transform.parent = buttonController.itemButton [_pressedButtonNum].transform.FindChild ("Camera/Anchor/PanelButton").transform;
			item.transform.localScale = new Vector3 (44.0f,46.0f,0.0f);
			Vector3 origin = buttonController.itemButton [_pressedButtonNum].transform.FindChild ("Camera/Anchor/PanelButton/Image Button").transform.localPosition;
			Vector2 origin2d = new Vector2(origin.x,origin.y);
			quadraticCurve = item.GetComponent<CQuadraticCurve>();
		//引数を0にするとバグる
			quadraticCurve.SetPoint (origin2d, new Vector2 (origin2d.x/2, origin2d.y+30.0f), new Vector2 (0, origin2d.y));
			quadraticCurve.Start ();
		} else {
			Debug.Log ("ERROR: CItemEffect InitItem");
		}
	}

	void Item(){
		// Destroying the item hands over to the heart rise; itemFlg stays true on the player until
		// FinishHeartEffect clears it.
		if (quadraticCurve.finishFlg) {
			Destroy (item);
			state = ItemEffectState.Heart;
			cplayer.itemFlg = true;
		}
	}

	void GenerateUsedItemNum(int num){
		// A GameObject converts to false when it is null or destroyed, so this builds the number
		// once per lifetime of usedItemNum.
		if (usedItemNum == false) {
			CImageButtonForRoot cib = buttonController.itemButton [_pressedButtonNum].GetComponent<CImageButtonForRoot> ();
			// Buttons 0 and 1 pass their own index to the generator; any other value only logs.
			if (_pressedButtonNum == 0) {
				usedItemNum = numberTextureGenerator.Generate (num,0,new Vector2(20.0f,20.0f));
			}else if(_pressedButtonNum == 1){
				usedItemNum = numberTextureGenerator.Generate (num,1,new Vector2(20.0f,20.0f));
			}
			else{
				Debug.Log("ERROR: CItemEffect GenerateUsedItemNum");
			}
			usedItemNum.AddComponent(typeof(CUsedItemNum));
			// Places the number 20 above the pressed button's position.
			usedItemNum.GetComponent<CNumberTexture>().position = new Vector2(cib.position.x,cib.position.y + 20);//Button
		}
	}

	//ハートが消える処理
	void FinishHeartEffect(){
		state = ItemEffectState.StatusBoard;
		Destroy (heart);
		cplayer.itemFlg = false;
		InitUpdateStatusBoard ();
	}

	void InitUpdateStatusBoard(){
		GameObject.Find ("GameController").GetComponent<CStatusBoardController> ().Appear (true);
	}

	void FinishUpdateStatusBoard(){
		state = ItemEffectState.None;
		// Re-enables the buttons and signals completion to callers polling effectFinishFlg.
		buttonController.PressAbleFlg = true;
		effectFinishFlg = true;
	}

	//各オブジェクトのgetter-----------------
	private CButtonController buttonController{
		get{
			// Each getter below finds its object by name on first use and caches the component.
			return _buttonController ?? (_buttonController = GameObject.Find ("GameController").GetComponent<CButtonController> ());
		}
	}
	private CPlayerAnimationController playerAnimationController{
		get{
			return _playerAnimationController ?? (_playerAnimationController = GameObject.Find ("player").GetComponent<CPlayerAnimationController> ());
		}
	}
	private CNumberTextureGenerator numberTextureGenerator{
		get{
			return _numberTextureGenerator ?? (_numberTextureGenerator = GameObject.Find ("GameController").GetComponent<CNumberTextureGenerator> ());
		}
	}
	private CPlayer cplayer{
		get{
			return _cplayer ?? (_cplayer = GameObject.Find ("player").GetComponent<CPlayer> ());
		}
	}
	private CStatusBoardController statusBoardController{
		get{
			return _statusBoardController ?? (_statusBoardController = GameObject.Find ("GameController").GetComponent<CStatusBoardController> ());
		}
	}



	//各オブジェクくのgetter,setterここまで--------------------------

	public bool effectFinishFlg{
		get{
			return _effectFinishFlg;
		}
		set{
			_effectFinishFlg = value;
		}
	}
	//Setter
	public byte pressedButtonNum{
		set{
			_pressedButtonNum = value;
		}
	}
}
