/*
 * Keeps up to seven fish in fixed slots and spawns them through CFishGenerator once progress
 * reaches afterEnding. On the first such frame, each slot's respawn timestamp is read back from
 * CSaveData and any fish marked as present is recreated. After that, each frame either refills one
 * empty slot whose delay has passed or, in stage mode, places the whole layout when nothing is
 * counted. RemoveFish clears a slot and saves its death time, which the respawn delay is measured
 * from. The isTrigger flag is shared with every fish created later.
 */
using UnityEngine;

[RequireComponent(typeof(CFishDataReader))]

public class CFishGenerateController : MonoBehaviour
{
	private const byte generateFrame = 1;
	public const byte maxFishNum = 7;
	public const byte fishTypeNum = 4;
	public const long longMax = long.MaxValue;

	tagFish[] fishArray;
	tagFish[] FishArray { 
		get{ return fishArray ?? ( fishArray = new tagFish[maxFishNum] ); }
	}

	CFishGenerator generator = null;
	CFishGenerator Generator {
		get { return generator ?? ( generator = GetComponent<CFishGenerator>() ); }
	}

	private CFishDataReader _fishData = null;
	private CFishDataReader fishData {
		get { return _fishData ?? ( _fishData = GetComponent<CFishDataReader>() ); }
	}

	private CFeverModeController _feverModeController = null;
	private CFeverModeController feverModeController {
		get { return _feverModeController ?? ( _feverModeController = GameObject.Find("GameController").GetComponent<CFeverModeController>() ); }
	}

	private CProgressController _progressController = null;
	private CProgressController progressController {
		get { return _progressController ?? ( _progressController = GameObject.Find("GameController").GetComponent<CProgressController>() ); }
	}

	[SerializeField]
	private bool randomFlg = false;
	private int stageID =0;
	private Vector3[] rareBackGroundRareFishPos;
	public Vector3[] RareBackGroundRareFishPos {
		get {
			if(rareBackGroundRareFishPos == null) {
				rareBackGroundRareFishPos = new Vector3[7];
				rareBackGroundRareFishPos[0] = new Vector3(30,0,-2);
				rareBackGroundRareFishPos[1] = new Vector3(-30,0,-2);
				rareBackGroundRareFishPos[2] = new Vector3(0,30,-2);
				rareBackGroundRareFishPos[3] = new Vector3(-15,-30,-2);
				rareBackGroundRareFishPos[4] = new Vector3(15,-30,-2);
			}

			return rareBackGroundRareFishPos;
		}
	}

	private bool isTrigger;
	private bool startFlg = true;

	byte fishNum;
	public byte MaxFishNum { get{ return maxFishNum; } }
	public byte FishNum { 
		get{ return fishNum; }
		set{ fishNum = value; }
	}

	/// <summary>
	/// Seconds a slot must stay empty before it respawns, one entry per slot, so its length must
	/// match maxFishNum.
	/// </summary>
	int[] revivalSecond = new int[7]{5,15,15,15,40,40,50};

	public tagFish GetFishArray( int index ) {
		return FishArray[index];
	}

	void Awake() 
	{
		// 初期化
		stageID = 0;
		isTrigger = true;
	}

	void Update () 
	{
		if(progressController.nowState >= progress.afterEnding){

			// Runs once: startFlg is cleared so the save data is restored only on the first frame
			// after the progress check passes.
			if( startFlg == true ) {
				startFlg = false;

				for( byte ii = 0 ; ii < maxFishNum; ii++ ) {
				//CSaveDataからリスポーンするまでの時間を取得＆出現状況
					FishArray[ii].GenerateTime = System.Convert.ToInt64( CSaveData.data.fishAppearTime[ii] );
					if(CSaveData.data.fishAppearFlg[ii]) {
						 if( FishArray[ii].Obj == null ) {
							FishArray[ii].Obj = Generator.randomGenerate( isTrigger );
						}
					}
				}
			}

			if( randomFlg == true ) {
				randomGenerate();
			}
			else {
				// Stage mode places the whole layout only when the counted fish have all been
				// removed.
				if( FishNum == 0 ) {
					generate();
				}
			}
		}
	}

	// 時間をローカル化してからカウントするように仕様変更
	private void randomGenerate() 
	{
		// フィーバー中の場合は生成しない
		if(Time.timeScale !=0 && feverModeController.feverFlg == false ) {
			if( FishNum < maxFishNum ) {

				for(int ii = 0; ii < maxFishNum;ii++ ) {
					if( FishArray[ii].Obj == null) {
						// Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds;
						// for example, a slot 1 fish removed 20 s ago has passed its 15 s delay.
						if( ( System.DateTime.Now.Ticks - FishArray[ii].GenerateTime ) / 10000000 >= revivalSecond[ii] ) {
							FishNum ++;
							FishArray[ii].Obj = Generator.randomGenerate( isTrigger );
							CSaveData.data.fishAppearFlg[ii] = true;
							// The break limits spawning to one slot per frame, the lowest-numbered
							// ready one.
							break;
						}
					}
				}
			}
		}
	}


	private void generate() 
	{
		// フィーバー中の場合は生成しない
		if(Time.timeScale !=0 && feverModeController.feverFlg == false ) {

			GameObject[] objs = Generator.generateFish( stageID, isTrigger );

			// The layout is copied slot by slot, so a stage with more than maxFishNum entries
			// would index past the array and throw.
			FishNum = (byte)objs.Length;

			for(int ii = 0; ii < objs.Length; ii++){
				FishArray[ii].Obj = objs[ii];
			}
		}
	}

	public void RareBackGround() {
		DestroyAllFish();

		// Fills slots 0 to 4 with type 3 fish at the five preset positions; DestroyAllFish only
		// sends messages, so these slots are overwritten rather than cleared first.
		for(int ii = 0; ii < 5;ii++) {
			FishArray[ii].Obj = Generator.GenerateFishAppointDetail( 3, RareBackGroundRareFishPos[ii] );
		}
	}
	
	public void RemoveFish( GameObject obj ) {
		// The count is decremented even when obj is in no slot, but never below zero.
		if( FishNum > 0 ) {
			FishNum--;
		}

		for( int ii = 0; ii < maxFishNum; ii++) {

			if( FishArray[ii].Obj == obj ) {
				FishArray[ii].Obj = null;

				// 死んだらセーブデータで発生状況を無しにしておく
				CSaveData.data.fishAppearFlg[ii] = false;
				
				// 死んだらセーブデータにリスポーンするまでの時間
				FishArray[ii].GenerateTime = System.DateTime.Now.Ticks;
				// Stored as a string in the save data; Update converts it back with
				// Convert.ToInt64.
				CSaveData.data.fishAppearTime[ii] = FishArray[ii].GenerateTime.ToString();
				Debug.Log( _Time.nowDateTime );
			}
		}
	}

	public void DestroyAllFish() {

		// Reaches every object tagged fish in the scene, not only those held in slots; each one
		// handles DestroyFishWithEffect itself.
		GameObject[] fishObjs = GameObject.FindGameObjectsWithTag("fish");
		for(int ii = 0; ii < fishObjs.Length;ii ++) {
			fishObjs[ii].gameObject.SendMessage("DestroyFishWithEffect", false);
		}
	}

	public void EscapeAllFish() {

		GameObject[] fishObjs = GameObject.FindGameObjectsWithTag("fish");
		for(int ii = 0; ii < fishObjs.Length;ii ++) {
			fishObjs[ii].gameObject.SendMessage("InitEscapeFromPlayer");
		}
	}

	public void ChangeAllFishTrigger( bool isTrigger ) {
		
		GameObject[] fishObjs = GameObject.FindGameObjectsWithTag("fish");
		for(int ii = 0; ii < fishObjs.Length;ii ++) {
			if(fishObjs[ii]) {
				fishObjs[ii].GetComponent<BoxCollider>().isTrigger = isTrigger;
			}
		}
		// Remembered so fish spawned later by randomGenerate or generate get the same collider
		// setting.
		this.isTrigger = isTrigger;
	}

	public int GetFishNum() {
		// Counts occupied slots directly, so the result can differ from FishNum, which is kept
		// separately by spawning, RemoveFish and the public setter.
		int count = 0;
		for(int i = 0; i < maxFishNum; i++ ) {
			if( FishArray[i].Obj != null ) count++;
		}
		return count;
	}
}
