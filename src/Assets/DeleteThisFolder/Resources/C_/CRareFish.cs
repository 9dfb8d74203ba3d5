/*
 * A fish that waits and then flies in a straight line away from the player until it leaves the
 * screen. RunState dispatches wait, moveLong and escape, and does nothing for other states. When
 * the fish is removed with coinFlg set, fever mode is requested unless fever is already running.
 * Only the effect variant plays the hit effect and particles.
 */
using UnityEngine;

public class CRareFish : CFish
{
	protected override void RunState()
	{
		switch( state )
		{
		case State.wait:
			this.Wait();
			break;
		case State.moveLong:
			Move( 0 );
			break;
		case State.escapeFromPlayer:
			this.EscapeFromPlayer();
			break;
		default:

			break;
		}
	}

	//一定時間経ったら、レア魚の次の行動を決める
	private void Wait()
	{	
		frame += 1f / _FPS.frameRate;
		// frame grows by 1/frameRate per call, so 120 is reached after 120 × frameRate calls; for
		// example, 3600 calls at 30.
		if( frame >= 120 )
		{
			frame = 0;
			
			GameObject player = GameObject.Find( "player" );
			
			Vector2 v = new Vector2( ( transform.position.x - player.transform.position.x ),
				( transform.position.y - player.transform.position.y ) ).normalized;
			
			// Since v is normalized, this equals acos(v.x)/π: an unsigned angle from the +x axis,
			// from 0 to 1 in units of π.
			direction = Mathf.Acos( v.x / Mathf.Sqrt( v.x * v.x + v.y * v.y ) ) / ( Mathf.PI );
			
			//自分x軸とプレイヤー）どっち向きか判定
			Vector3 targetVec = new Vector3( v.x, v.y, 0f );
			Vector3 myVec = new Vector3( 1, 0f, 0f );
			// The cross product's z equals -v.y, so the angle turns negative when the fish is
			// below the player.
			Vector3 myTargetVec = Vector3.Cross( targetVec, myVec );
			
			if( myTargetVec.z > 0 )
			{
				direction *= -1;
			}
			
			//移動方向を決定
			directionSign = new Vector2( 1f, 1f );
			
			DecideFishImageDirection();
			
			// Example: a fish straight below the player has v = (0, -1). The steps above give 0.5,
			// then -0.5, and here -π/2, so it moves straight down, away from the player.
			direction *= Mathf.PI;
			
			state = State.moveLong;
			
			moveSpeed = 0.1f;
		}
	}
	
	public override void Move( int moveFrame )
	{
		moveSpeed = 1f;
		
		// Each step moves moveSpeed × timeScale / frameRate along the angle, so a time scale of
		// zero stops the fish.
		transform.position = new Vector3( transform.position.x + Mathf.Cos( direction ) * ( moveSpeed * Time.timeScale / _FPS.frameRate ), transform.position.y + Mathf.Sin( direction ) * ( moveSpeed * Time.timeScale / _FPS.frameRate ), transform.position.z );
	
		//画面外に出たらオブジェクトを削除
		if( CScreen.CheckScreenOut( gameObject, false ) [0] )
		{
			// A fish that leaves the screen is removed without the coin flag, so it never requests
			// fever.
			DestroyFish( false );
		}
	}
	
	//エフェクト付きで消失
	protected override void DestroyFishWithEffect( bool coinFlg )
	{
		fishGenerator.RemoveFish( gameObject );
		
		//フィーバーの発生フラグをON
		if( coinFlg )
		{
			CFeverModeController controller = GameObject.Find( "GameController" ).GetComponent<CFeverModeController>();
			if( !controller.feverFlg )
			{
				controller.feverStartFlg = true;
			}
			
			RunEffect();
		}
		Destroy( gameObject );
	}
	
	//エフェクト無しで消失
	protected override void DestroyFish( bool coinFlg )
	{
		fishGenerator.RemoveFish( gameObject );
		
		//フィーバーの発生フラグをON
		if( coinFlg )
		{
			CFeverModeController controller = GameObject.Find( "GameController" ).GetComponent<CFeverModeController>();
			if( !controller.feverFlg )
			{
				controller.feverStartFlg = true;
			}
		}
		Destroy( gameObject );
	}
		
	protected override void RunEffect()
	{
		hitEffectGenerator.GenerateHitEffect( transform.position );
		
		particleGenerator.GenerateParticle( 0, transform.position );
	}
}
