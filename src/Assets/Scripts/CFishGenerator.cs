/*
 * Instantiates fish prefabs, either as a randomly chosen type at a random free spot near the top
 * of the screen or as a stage layout read from CFishDataReader. A random type 3 is rationed: it
 * becomes type 0 while a boss exists or within UFOInterval seconds of the last type 3, whose time
 * is saved in CSaveData and reloaded in Start.
 */
using UnityEngine;

[RequireComponent(typeof(CFishDataReader))]

public class CFishGenerator : MonoBehaviour
{
	/// <summary>
	/// Seconds that must pass between two random type 3 spawns.
	/// </summary>
	private const int UFOInterval = 300;

	// for FISH_TYPE ==========================================================
	[SerializeField]
	private GameObject[] fishPrefab;
	//=========================================================================

	// for POSITION ============================================================
	GameObject _player = null;
	GameObject player {
		get {
			if( _player == null ) {				
				_player = GameObject.Find("player");
			}
			return _player;
		}
	}
	//==========================================================================

	//appear fish ==========================================================
	CFishDataReader _fishData = null;
	CFishDataReader fishData {
		get { return _fishData ?? ( _fishData = this.GetComponent<CFishDataReader>() ); }
	}

	long generateUFOTime;
	//======================================================================

	void Start() {
		generateUFOTime = System.Convert.ToInt64( CSaveData.data.UFOAppearTime );
	}

	// ランダムに表れるようにする
	private Vector3 decideFishPos( int type ) 
	{
		int loopCount = 0;

		float randomX =0f;
		float randomY =0f;
		// Samples positions until the collision check against the player returns false; after 1000
		// tries it logs and keeps the last sample anyway.
		while( true ) {

			loopCount++;

			randomX = Random.Range( CScreen.GetWorldLeftEdge( player.transform.position.z ) , 
			                       CScreen.GetWorldRightEdge( player.transform.position.z ) );
			
			// Within 10 units of the centre x, the lower bound of y is 20 instead of 10.
			if( -10f <= randomX && randomX <= 10f ) {
				randomY = Random.Range( 20f, CScreen.GetWorldTopEdge( player.transform.position.z ) );
			}
			else {
				randomY = Random.Range( 10f, CScreen.GetWorldTopEdge( player.transform.position.z ) );
			}
			
			if( CCollision.CollitionRadius( player.transform.localScale    , player.transform.position,
			                               	fishPrefab[type].transform.localScale, 
			                               	new Vector3( randomX, randomY, 0f )  )  == false ) break;
			
			if( loopCount >= 1000 ) {		
				Debug.Log( "ERROR : CFishGenerator.cs while" ); break;
			}
		}

		return new Vector3( randomX, randomY, player.transform.position.z );
	}

	public GameObject randomGenerate( bool isTrigger ) 
	{		
		GameObject fishObject;

		// 魚のタイプをランダムで決定
		int type = CLottery.Lottery( fishData.GetFishProbabilutyTable(),
		                             1000 );
		if( type == 3 ) {
			GameObject boss = GameObject.FindWithTag("boss");
			if(boss) {
				type = 0;
			}
			else if ( (System.DateTime.Now.Ticks - generateUFOTime) / 10000000 <= UFOInterval) {
				type = 0;
			}
			else {
				generateUFOTime = System.DateTime.Now.Ticks;
				CSaveData.data.UFOAppearTime = generateUFOTime.ToString();
			}
		} 

		Vector3 pos = decideFishPos( type );
		fishObject = (GameObject)Instantiate( fishPrefab[type], pos, fishPrefab[type].transform.rotation );
		fishObject.GetComponent<BoxCollider>().isTrigger = isTrigger;
		return fishObject;
	}

	public GameObject[] generateFish(int stageID, bool isTrigger) 
	{
		// fishList is indexed by stage and cast to an array of entries, each giving a prefab index
		// and a 2D position; z comes from the player.
		CFishDataReader.tagFishData[] stageFishList = (CFishDataReader.tagFishData[])fishData.fishList[stageID];
		GameObject[] fishObjs = new GameObject[ stageFishList.Length ];

		for(int ii = 0; ii < stageFishList.Length;ii++) {
			int type = stageFishList[ii].Type;
			Vector2 pos = stageFishList[ii].Pos;
			Vector3 pos3 = new Vector3( pos.x,pos.y,player.transform.position.z); 
			fishObjs[ii] = (GameObject)Instantiate(fishPrefab[type], pos3,fishPrefab[type].transform.rotation);
			fishObjs[ii].GetComponent<BoxCollider>().isTrigger = isTrigger;
		}

		return fishObjs;
	}

	public GameObject GenerateFishAppointDetail(int type, Vector3 pos ) {
		// Unlike the other two creators, this leaves the collider's isTrigger as the prefab has
		// it.
		return (GameObject)Instantiate(fishPrefab[type],pos,fishPrefab[type].transform.rotation);
	}
}
