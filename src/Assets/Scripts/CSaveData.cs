/*
 * Keeps one static SaveData copy of the game's progress and stores it field by field in
 * PlayerPrefs. Array elements are stored under the field name with the index appended, such as
 * "itemNum0" or "catGetFlg3". The first Awake or first read of data runs Load, which starts from
 * the SaveData constructor defaults and overwrites them with stored values only when the stored
 * saveDataFlg is true. Save writes everything back and flushes, but only once the progress
 * controller on "GameController" has reached tutorial1 or initDataFlg is set. InitSaveData resets
 * the in-memory copy without touching what is stored.
 */
using PreviewLabs;
using UnityEngine;

// 保存形式
[System.Serializable]
public class SaveData
{
	/// <summary>
	/// Save sets this to true, and Load reads the other stored fields only when the stored copy of
	/// this flag is true.
	/// </summary>
	public bool saveDataFlg;		//データがあるかないか

	public int exp;					//経験値
	public int favorableRating;		//好感度
	public int money;				//所持金額
	public int level;				//猫レベル
	public int evolutionState;		//進化段階
	public float migrationLength;	//行程
	public int attackPoint;			//攻撃力
	public int bossHp;				//ボス体力
	public bool bossAppearFlg;      //ボス出現フラグ

	public int[] itemNum;			//所有アイテム数

	public int status1;				//猫ステータス
	public int status2;

	public bool[] catGetFlg;		//図鑑フラグ

	public bool[] treasureGetFlg;	//お宝図鑑

	public bool[] illustratedReferenceBookFlg;	//魚の図鑑

	public bool[] progressFlg;		//進行状況用

	public string[] fishAppearTime;		//Boss出現時間
	public bool[] fishAppearFlg;		//Bossの出現済みフラグ

	public bool restartFlg;
	public string UFOAppearTime;
	

	/// <summary>
	/// Defaults for a new game. Load also uses them as fallbacks for missing keys, and the array
	/// lengths fixed here decide how many indexed keys Load and Save touch.
	/// </summary>
	public SaveData()
	{
		saveDataFlg = false;
		exp = 9;
		favorableRating = 0;
		money = 0;
		level = (int)Level.Lv1R;
		evolutionState = (int)EvolutionState.initial;
		migrationLength = 0;
		attackPoint = 0;
		bossHp = CBossController.MaxHp;
		bossAppearFlg = false;

		itemNum = new int[2];
		itemNum[0] = 10;					//最初から持ちアイテムあり．初期値
		itemNum[1] = 20;

		status1 = (int)Status1.Kind;
		status2 = (int)Status2.Cheerful;

		catGetFlg = new bool[19];
		illustratedReferenceBookFlg = new bool[19];
		// Only index 0 starts as owned, because Cat.Cat1R + i equals Cat.Cat1R only when i is 0.
		for(int i=0; i<catGetFlg.Length; i++)
		{
			if((int)Cat.Cat1R + i == (int)Cat.Cat1R)
			{
				catGetFlg [i] = true;
			}
			else
			{
				catGetFlg[i] = false;
			}
			illustratedReferenceBookFlg[i] = false;
		}
		
		treasureGetFlg = new bool[10];
		for(int i=0; i<treasureGetFlg.Length; i++)
		{
			treasureGetFlg [i] = false;
		}
		
		progressFlg = new bool[8];
		for (int i=0; i<8; i++) 
		{
			progressFlg[i] = false;
		}

		// One entry per fish slot; the times are kept as strings and start as "0".
		fishAppearTime = new string[CFishGenerateController.maxFishNum];
		fishAppearFlg = new bool[CFishGenerateController.maxFishNum];
		for( int i=0; i<CFishGenerateController.maxFishNum; i++ )
		{
			fishAppearTime[i] = "0";
			fishAppearFlg[i] = false;
		}

		restartFlg = false;
		UFOAppearTime = "0";
	}
}

public class CSaveData : MonoBehaviour {

	[SerializeField]
	private static bool initDataFlg;			//これをtrueにすると，初期化する
	[SerializeField]
	private static bool autoLoadFlg = true;		//これをfalseにすると，データをlodaしない．これをfalseにすると，dataの値によってnewする必要がある
	
	//フィールドのObj 
	private static SaveData _data;				//データ
	/// <summary>
	/// Set at the start of Load, so Load runs once per process even though Awake and the data
	/// getter both check it; static fields outlive scene changes.
	/// </summary>
	private static bool loadFlg;				//ロードしたかどうか
	
	private static CProgressController _progressController;

	void Awake()
	{
		if(!loadFlg)
		{
			_data = Load ();
		}
	}
	
	private static SaveData Load()				//SaveDataの内容を返す．ロードするか
	{
		loadFlg = true;
		SaveData sav = new SaveData();

		// Every stored key is deleted before any reading, so Load then finds nothing previously
		// stored.
		if(initDataFlg == true)
		{
			//データを初期化する
			PlayerPrefs.DeleteAll ();
		}
		// With autoLoadFlg false, the constructor defaults are returned without reading anything.
		if(autoLoadFlg)
		{
			sav.saveDataFlg = PlayerPrefs.GetBool("saveDataFlg");
			if(sav.saveDataFlg == true)
			{
				// Each read falls back to the value already in sav, so a key that was never
				// written keeps its constructor default.
				sav.exp = PlayerPrefs.GetInt("exp",sav.exp);
				sav.favorableRating = PlayerPrefs.GetInt("favorableRating",sav.favorableRating);
				sav.money = PlayerPrefs.GetInt("money", sav.money);
				sav.level = PlayerPrefs.GetInt("level", sav.level);
				sav.evolutionState = PlayerPrefs.GetInt("evolutionState", sav.evolutionState);
				sav.migrationLength = PlayerPrefs.GetFloat("migrationLength", sav.migrationLength);
				sav.attackPoint = PlayerPrefs.GetInt("attackPoint", sav.attackPoint);
				sav.bossHp = PlayerPrefs.GetInt("bossHp", sav.bossHp);
				sav.bossAppearFlg = PlayerPrefs.GetBool("bossAppearFlg", sav.bossAppearFlg);
				
				// These loops run over the lengths set in the constructor, so any stored index
				// beyond those lengths is ignored.
				for(int i=0; i<sav.itemNum.Length; i++)
				{
					sav.itemNum[i] = PlayerPrefs.GetInt("itemNum"+i,sav.itemNum[i]);
				}
				
				sav.status1 = PlayerPrefs.GetInt("status1", sav.status1);
				sav.status2 = PlayerPrefs.GetInt("status2", sav.status2);
				
				for(int i=0; i<sav.catGetFlg.Length; i++)
				{
					sav.catGetFlg[i] = PlayerPrefs.GetBool("catGetFlg"+i, sav.catGetFlg[i]);
				}
				
				for(int i=0; i<sav.treasureGetFlg.Length; i++)
				{
					sav.treasureGetFlg[i] = PlayerPrefs.GetBool("treasureGetFlg"+i, sav.treasureGetFlg[i]);
				}
				
				for(int i=0; i<sav.illustratedReferenceBookFlg.Length; i++)
				{
					sav.illustratedReferenceBookFlg[i] = PlayerPrefs.GetBool("illustratedReferenceBookFlg"+i, sav.illustratedReferenceBookFlg[i]);
				}
				
				for(int i=0; i<sav.progressFlg.Length; i++)
				{
					sav.progressFlg[i] = PlayerPrefs.GetBool("progressFlg"+i, sav.progressFlg[i]);
				}

				for( int i=0; i<sav.fishAppearTime.Length; i++ )
				{
					sav.fishAppearTime[i] = PlayerPrefs.GetString( "fishAppearTime"+i, sav.fishAppearTime[i] );
				}

				for( int i=0; i<sav.fishAppearFlg.Length; i++ )
				{
					sav.fishAppearFlg[i] = PlayerPrefs.GetBool( "fishAppearFlg"+i, sav.fishAppearFlg[i] );
				}

				sav.restartFlg = PlayerPrefs.GetBool ("restartFlg", sav.restartFlg);
				sav.UFOAppearTime = PlayerPrefs.GetString ("UFOAppearTime", sav.UFOAppearTime);
			}
		}
		
		return sav;
	}

	public static void Save()
	{
		// Before tutorial1 nothing is written, so a fresh game leaves no save. Reading data here
		// also triggers Load if it has not run yet.
		if((int)progressController.nowState >= (int)progress.tutorial1 || initDataFlg)
		{
			// Setting the flag before writing lets the next Load pick these values up.
			data.saveDataFlg = true;
			PlayerPrefs.SetBool("saveDataFlg", data.saveDataFlg);
			
			PlayerPrefs.SetInt("exp", data.exp);
			PlayerPrefs.SetInt("favorableRating", data.favorableRating);
			PlayerPrefs.SetInt("money", data.money);
			PlayerPrefs.SetInt("level", data.level);
			PlayerPrefs.SetInt("evolutionState", data.evolutionState);
			PlayerPrefs.SetFloat("migrationLength", data.migrationLength);
			PlayerPrefs.SetInt("attackPoint", data.attackPoint);
			PlayerPrefs.SetInt("bossHp", data.bossHp);
			
			PlayerPrefs.SetInt("attackPoint", data.attackPoint);
			PlayerPrefs.SetInt("bossHp", data.bossHp);
			PlayerPrefs.SetBool("bossAppearFlg", data.bossAppearFlg);
			
			for(int i=0; i<data.itemNum.Length;i++)
			{
				PlayerPrefs.SetInt("itemNum"+i,data.itemNum[i]);
			}
			
			PlayerPrefs.SetInt("status1", data.status1);
			PlayerPrefs.SetInt("status2", data.status2);
			
			for(int i=0; i<data.catGetFlg.Length;i++)
			{
				PlayerPrefs.SetBool("catGetFlg"+i, data.catGetFlg[i]);
			}
			
			for(int i=0; i<data.treasureGetFlg.Length;i++)
			{
				PlayerPrefs.SetBool("treasureGetFlg"+i, data.treasureGetFlg[i]);
			}
			
			for(int i=0; i<data.illustratedReferenceBookFlg.Length;i++)
			{
				PlayerPrefs.SetBool("illustratedReferenceBookFlg"+i, data.illustratedReferenceBookFlg[i]);
			}
			
			for(int i=0; i<data.progressFlg.Length;i++)
			{
				PlayerPrefs.SetBool("progressFlg"+i, data.progressFlg[i]);
			}

			for(int i=0; i<data.fishAppearTime.Length;i++)
			{
				PlayerPrefs.SetString("fishAppearTime"+i, data.fishAppearTime[i]);
			}
			
			for(int i=0; i<data.fishAppearFlg.Length;i++)
			{
				PlayerPrefs.SetBool("fishAppearFlg"+i, data.fishAppearFlg[i]);
			}

			PlayerPrefs.SetBool("restartFlg", data.restartFlg);
			PlayerPrefs.SetString("UFOAppearTime", data.UFOAppearTime);


			PlayerPrefs.Flush();
		}
	}
	
	public static void InitSaveData()			//SaveDataクラスを新規作成
	{
		//SaveDataクラスのフィールドにのみ代入を行うので，エラーは起こらない
		_data = null;
		// loadFlg is left unchanged. If no load has happened yet, the next read of data runs Load
		// and replaces this fresh object. Stored keys stay as they are until the next Save.
		_data = new SaveData();
	}
	
	public static SaveData data					//dataを返す
	{
		get
		{
			// The first access loads the data if Awake has not already done so.
			if(!loadFlg)						//load前なら，load
			{
				_data = Load ();
			}
			return _data;
		}
	}

	//boolをstringに変換
	public static string BoolToString(bool value)
	{
		// Encodes true as "1" and false as "0", the only two values StringToBool accepts.
		string tmp = string.Empty;
		if(value){
			tmp = "1";
		}else{
			tmp = "0";
		}
		return tmp;
	}
	
	//stringをboolに変換
	public static bool StringToBool(string value)
	{
		bool tmp = false;
		// Any other text, including null, logs an error and yields false.
		switch (value) {
		case "1":
			tmp = true;
			break;
		case "0":
			tmp = false;
			break;
		default:
			Debug.Log("error: CSaveData StringToBool 想定してない引数です");
			break;
		}
		return tmp;
	}

	private static CProgressController progressController
	{
		get
		{
			// Found by name on first use and cached in a static field; an object named
			// "GameController" with a CProgressController must exist at that point.
			if(_progressController == null)
			{
				_progressController = GameObject.Find ("GameController").GetComponent<CProgressController>();
			}
			return _progressController;
		}
	}
}
