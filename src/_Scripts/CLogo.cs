/*
 * Slides this object down by moveSpeed divided by _FPS.frameRate per update until y reaches 0,
 * then sets StopFlg. After that it moves only while the first entry of CScreen.CheckScreenOut for
 * the player is true, and reports the second stop through StopYFlg.
 */
using UnityEngine;

//playerを初めて移動させるとき
public class CLogo : MonoBehaviour {
	private float moveSpeed = 0.5f;
	private bool stopFlg = false;
	private bool stopYFlg = false;
	private GameObject _player;

	// Use this for initialization
	void Start () {
		stopFlg = false;
		stopYFlg = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!stopFlg){
			//Topが基準なのでFrameを見えくくするには座標を下げていく
			float yPos = transform.position.y - moveSpeed/_FPS.frameRate;
			transform.position = new Vector3(transform.position.x,yPos,transform.position.z);
			// x is snapped to 0 and y is left where it stopped, which may be slightly below 0.
			if(transform.position.y <= 0)
			{
				transform.position = new Vector3(0,transform.position.y,transform.position.z);
				stopFlg = true;
			}
		}else{
			// Since y is already at or below 0, the first update passing this check lands at (0,
			// 0) and raises StopYFlg; each later passing update snaps there again.
			if(CScreen.CheckScreenOut(player,false)[0]){
				float yPos = transform.position.y - moveSpeed/_FPS.frameRate;
				transform.position = new Vector3(transform.position.x,yPos,transform.position.z);
				if(transform.position.y <= 0)
				{
					transform.position = new Vector3(0,0,transform.position.z);
					stopYFlg = true;
				}
			}
		}
	}
	//CPlayerAnimationControllerクラスのstateMove関数から呼ばれる
	public bool StopFlg{
		get{
			return stopFlg;
		}
	}

	public bool StopYFlg{
		get{
			return stopYFlg;
		}
	}

	private GameObject player{
		get{
			if(_player == null){
				_player = GameObject.Find("player");

			}
			return _player;
		}
	}
}
