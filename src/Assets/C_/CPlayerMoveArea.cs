/*
 * Each frame, while the player on this object is in the touch state, its local y is clamped so it
 * never rises above the local y of the object named mainNail. Other states leave the position
 * free.
 */
using UnityEngine;

[RequireComponent( typeof( CPlayer ) )]
public class CPlayerMoveArea : MonoBehaviour
{
	private GameObject _mainNail;
	private GameObject mainNail
	{
		get
		{
			// Unity's bool check treats a destroyed object as false, so the lookup runs again if
			// mainNail is destroyed.
			if( !_mainNail ) _mainNail = GameObject.Find( "mainNail" );
			return _mainNail;
		}
	}
	private float rimitY
	{
		get
		{
			return mainNail.transform.localPosition.y;
		}
	}
	
	private float _rimitY;
	
	private CPlayer _player;
	private CPlayer player
	{
		get{ return
			_player ?? (_player = GetComponent<CPlayer>());
		}
	}
	
	void Update()
	{
		if( player.state == PlayerState.touch )
		{
			if( transform.localPosition.y >= rimitY )
			{
				transform.localPosition = new Vector3( transform.localPosition.x, rimitY, transform.localPosition.z );
			}
		}
	}
}
