/*
 * Moves its object along a projectile arc computed in closed form from a frame count rather than
 * integrated step by step. Init sets the speed, the angle as a multiple of pi and the start point.
 * Each Update, while timeScale is exactly 1, advances one frame and places the object at the start
 * point plus the parabola offset for that time. Run returns the displacement since the previous
 * frame.
 */
using UnityEngine;

public class CObliqueProjector : MonoBehaviour {

	const float gravity = 7.8f;		//重力加速度

	float vx;		//x方向の速度
	float firstV;		//初速度
	float theta;		//角度（Degreeにて入力 pi/6=30 pi/4=45 pi/3=60　など）
	float frameAdjustRate;
	int frame;				//フレーム数
	float second;				//経過時間を求める用
	Vector2 startPos;		//初期位置
	Vector2 oldPos;			//一つ前の位置

	// Use this for initialization
	void Start () {
		Theta = CRadian.DegreeToRadian(90.0f);
		startPos = new Vector2(transform.position.x,transform.position.y);
	}

	void Update () {
		Run ();
	}

	Vector2 Run()
	{
		// With any timeScale other than 1, the frame count and position freeze and the returned
		// delta is measured against the previous oldPos.
		if(Time.timeScale == 1)
		{
			oldPos = new Vector2(transform.position.x , transform.position.y);
			frame++;
			// Arc time per frame is frameAdjustRate, so after Init at a frame rate of 60 (1/1500
			// each), frame 60 gives 0.04 seconds of arc time.
			second = frame * frameAdjustRate;		//秒を求める
			
			vx = firstV * Mathf.Cos(theta);			//水平投射を調べる
			
			Vector3 nextPos = new Vector3
				(
					startPos.x+ vx*second,
					startPos.y + firstV*Mathf.Sin(theta)*second - (gravity/2) * second * second,	//yは斜め投射をして調べる
					transform.position.z
					);
			transform.position = nextPos;
		}
		return new Vector2 (transform.position.x-oldPos.x, transform.position.y-oldPos.y);
	}

	//必要な値の初期化
	public void Init(float paramFirstV,float paramTheta)
	{
		FirstV = paramFirstV;
		//1/(FPS * 25) to 25 is constant value
		frameAdjustRate = 1.0f/(_FPS.frameRate * 25.0f);
		// paramTheta is a fraction of pi, so 0.25 means 45 degrees; Start sets 90 degrees and
		// resets startPos, so whichever of Start and Init runs last decides the angle and origin.
		Theta = paramTheta * Mathf.PI;
		StartPos = new Vector2(transform.position.x,transform.position.y);
	}

	//初速度をセット
	public float FirstV
	{
		set
		{
			firstV = value;
		}
	}

	//角度をセット
	public float Theta
	{
		set
		{
			theta = value;
		}
	}

	//初期位置をセット
	public Vector2 StartPos
	{
		set{
			startPos = value;
		}
	}

	//x方向の速度をセット
	public float Vx
	{
		set
		{
			vx = value;
		}
	}
}
