/*  スクリーン座標から物理演算を適応した移動に変える	*/
/*	ワールド座標ベースでドラッグするのと違い、ドラッグしてるオブジェクトがギザギザしない	*/
using UnityEngine;

/// <summary>
/// Drags start only when the touch lands below mainNail's height, and movement pushes the rigidbody
/// with a force instead of placing it directly.
/// </summary>
public class CPlayerDragScript : DragScript
{
	private GameObject _mainNail;
	private GameObject mainNail
	{
		get
		{
			if( !_mainNail ) _mainNail = GameObject.Find( "mainNail" );
			return _mainNail;
		}
	}

    const int power = 1000;

    protected override void  beginDragging ()
	{
		// Only this point's z is used, so the touch is converted to world space at the object's
		// own screen depth.
		screenPoint = Camera.main.WorldToScreenPoint( transform.position );
		
        
		float x = 0f;
		float y = 0f;
		
		// Input.GetTouch(0) throws when no touch is active, so this must run during a touch.
		Touch touch = Input.GetTouch( 0 );
		
		x = touch.position.x;
		y = touch.position.y;
		
		Vector3 curScreenPoint;
		
		curScreenPoint = new Vector3( x, y, screenPoint.z );
		Vector3 curPosition = Camera.main.ScreenToWorldPoint( curScreenPoint );
		
		/* クリックした位置が釘よりも上ならドラッグを中止する	*/
		if( curPosition.y >= mainNail.transform.localPosition.y )
		{
			isDrag = false;
			step = STEP.IDLE;
			
			return;
		}
		if( player != null )
		{
			player.ResetComboCount();
		}
		
		GameObject boss = GameObject.FindWithTag( "boss" );
		if( boss != null )
		{
			boss.GetComponent<CBoss>().DamageAbleFlg = true;
		}
		
		offset = transform.position - curPosition;
	}

    public override void  Move( Vector3 pos )
    {
        Vector3 dir = ( pos - transform.position );
        // dir.normalized times dir.magnitude is dir itself, so the force is the gap times 1000.
        // For example, a gap of 0.5 units pushes with 500.
        transform.rigidbody.AddForce( dir.normalized * dir.magnitude * power );
    }
}
