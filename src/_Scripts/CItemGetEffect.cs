/*
 * Moves one item-get sparkle. It shrinks to 0.7 scale and glides out to a point on a circle of
 * radius RadiusMax chosen by its index. It then flies to targetPos while fading and spinning, and
 * destroys itself. The generator sets targetPos and index right after instantiating, before Start
 * runs, and Start computes the circle point from that index.
 */
using UnityEngine;

public class CItemGetEffect : MonoBehaviour {
	private const float gotoTargetTime = 30;
	private const float circlumMoveTime = 30;
	private const float RadiusMax = 10;
	private const float RadiusMin = 6;

	public Vector3 targetPos;


	//Startで初期化
	private Vector3 originScale;//スプライトが元々もっているスケールの値(2d)
	private float scale;//スプライトの大きさ(2d)
	private Vector3 movement;//停止するまで動く速さ
	private float frame;//停止するまでのフレーム数(0<=frame<=30)
	private float roteSpeed = 20;//度/秒;
	/// <summary>
	/// -1 means unset, and Update logs an error every frame while it stays so.
	/// </summary>
	private float _index = -1;//円の角度を求めるのに必要
	private getItemEffectState state = getItemEffectState.none;//現在の移動状態

	//スプライトの初期化
	void Start () {
		//----スプライトの初期化
		frame = 0;
		originScale = gameObject.transform.localScale;
		scale = 0.7f;
		gameObject.transform.localScale = new Vector3 (originScale.x * scale, originScale.y * scale, originScale.z);
		gameObject.renderer.material.color = new Vector4 (gameObject.renderer.material.color.r,gameObject.renderer.material.color.g,gameObject.renderer.material.color.b,1);
		//-------
		InitCircumMove ();
	}

	//毎フレーム動くスプリッタ(移動と透明化と回転)
	void Update () {
		if(_index == -1){
			Debug.Log("error:CItemGetEffect _index");
		}
		switch(state)
		{
			case getItemEffectState.circum://円の角度に移動中 ->gotoTarget
				CircumMove();
				break;
			case getItemEffectState.gotoTarget://アイテムの集まる場所に移動中 ->deleteEffect
				GotoTarget();
				break;
			case getItemEffectState.none:
				Debug.Log("error:CItemGetEffect state");
				break;
		}
	}

	//円の角度に移動するための初期化
	private void InitCircumMove(){
		state = getItemEffectState.circum;
		float r=RadiusMax;
		// Index i picks the angle 45*i degrees, so indices 0 to 7 spread eight points evenly; e.g.
		// index 1 gives about (7.07, 7.07), an offset from where the sprite starts.
		Vector3 destPos = new Vector3 (Mathf.Cos (45.0f * Mathf.Deg2Rad * _index)*r, Mathf.Sin (45.0f * Mathf.Deg2Rad * _index) * r,gameObject.transform.localPosition.z);
		// Spread over 30 units of frame: each update adds movement divided by _FPS.frameRate while
		// frame grows by 1/_FPS.frameRate, so the full offset is covered when frame reaches 30.
		movement = destPos / circlumMoveTime;
	}

	//円の角度へ移動
	private void CircumMove(){
		float deltaTime = 1 / _FPS.frameRate;
		frame+=deltaTime;
		gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x + movement.x / _FPS.frameRate,gameObject.transform.localPosition.y + movement.y / _FPS.frameRate,gameObject.transform.localPosition.z);//経過時間*移動速度*移動方向
		if (frame >= circlumMoveTime) {
			// Reset so the second leg is timed from zero.
			frame=0;
			InitGotoTarget();
		}
	}

	//アイテムの集まる場所に移動するための初期化
	private void InitGotoTarget(){
		state = getItemEffectState.gotoTarget;
		// Measured from the current position, so the sprite reaches targetPos when frame again
		// reaches gotoTargetTime.
		movement = (targetPos-gameObject.transform.localPosition) / gotoTargetTime;
	}

	//アイテムの集まる場所へ移動
	//演算をプラスするとき注意
	void GotoTarget(){
		float deltaTime = 1 / _FPS.frameRate;
		frame+=deltaTime;
		scale= 1 - (0.8f / frame / gotoTargetTime);
		gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x + movement.x / _FPS.frameRate,gameObject.transform.localPosition.y + movement.y / _FPS.frameRate,gameObject.transform.localPosition.z);
		// Alpha drops by 1/60 on each update, so an opaque sprite is fully clear after 60 updates.
		gameObject.renderer.material.color = new Vector4 (gameObject.renderer.material.color.r,gameObject.renderer.material.color.g,gameObject.renderer.material.color.b,gameObject.renderer.material.color.a - (1/gotoTargetTime) / 2);
		// The angle grows by 20 degrees per unit of frame.
		gameObject.transform.rotation = Quaternion.Euler (0, 0, roteSpeed*frame);//スプリッタの回転
		if (frame >= gotoTargetTime) {
			Destroy(gameObject);
			Destroy(this);
		}
	}
	//Setter
	public int index{
		set{
			_index = value;
		}
	}
}
