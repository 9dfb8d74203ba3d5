/*
 * Moves a fish one step per Move call along a fixed angle. The x or y step is reversed for that
 * call when the predicted position would cross the screen sides or top edge, or drop to the top of
 * mainNail. Move reports those signs and whether moveFrame has elapsed, so the caller can pick a
 * new direction.
 */
using UnityEngine;

public class CFishMove
{
	public class MoveResult {
		public readonly Vector2 directionSign = new Vector2();
		public readonly bool isMoveFinish = false;

		private MoveResult() {}

		public MoveResult( Vector2 directionSign,
		                   bool isMoveFinish ) {

			this.directionSign = directionSign;
			this.isMoveFinish = isMoveFinish;
		}
	}

	protected float frame = 0;
	protected readonly GameObject gameObject;
	protected readonly GameObject mainNail;
	protected readonly int moveFrame;
	protected readonly float moveSpeed;
	protected readonly float direction;

	private CFishMove() {}

	public CFishMove( GameObject gameObect,
	                  GameObject mainNail,
	                  int moveFrame,
	                  float moveSpeed,
	                  float direction ) 
	{
		this.frame = 0;
		this.gameObject = gameObect;
		this.mainNail = mainNail;
		this.moveFrame = moveFrame;
		this.moveSpeed = moveSpeed;
		this.direction = direction;
	}
	
	public virtual MoveResult Move() {

		// 移動の向きを自動で調整
		frame += ( 1.0f /_FPS.frameRate );
		
		Vector2 signJudge = checkMoveDirection();
		
		gameObject.transform.position
			= new Vector3( gameObject.transform.position.x
		               		+ Mathf.Cos( direction ) * moveSpeed * signJudge.x *Time.timeScale
		              		, gameObject.transform.position.y
		              		+ Mathf.Sin( direction ) * moveSpeed * signJudge.y *Time.timeScale
		              		, gameObject.transform.position.z );
		bool isMoveFinish = false;
		if( frame >= moveFrame ) {
			frame = 0;
			isMoveFinish = true;
		}

		return new MoveResult( signJudge, isMoveFinish );
	}

	protected Vector2 checkMoveDirection()
	{
		Vector2 signJudge = new Vector2( 1, 1 );
		// The prediction uses the step without the signs or timeScale; direction is read-only, so
		// a flip lasts for this step only.
		float xPosition = gameObject.transform.position.x
					+ Mathf.Cos( direction ) * moveSpeed;     
		if( xPosition <= CScreen.GetWorldLeftEdge( gameObject.transform.localPosition.z ) ) {// 左端の場合
			signJudge.x = -1;
		}
		else if( xPosition >= CScreen.GetWorldRightEdge( gameObject.transform.localPosition.z ) ) {// 右端の場合
			signJudge.x = -1;
		}
		float yPosition = gameObject.transform.position.y +
					Mathf.Sin( direction ) * moveSpeed;
		// The lower limit is mainNail's y position plus its y scale, not a screen edge.
		if( yPosition <= mainNail.transform.position.y + mainNail.transform.localScale.y ) {// 下端の場合
			signJudge.y = -1;
		}
		else if( yPosition >= CScreen.GetWorldTopEdge( gameObject.transform.localPosition.z ) ) {// 上端の場合
			signJudge.y = -1;
		}
		return signJudge;
	}
}
