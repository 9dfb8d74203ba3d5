/*
 * Repeatedly moves the yubi child down from a point 8 units below the player and drops dot objects
 * along its path. Each frame, shapedWidth grows by speed divided by the frame rate. When it
 * reaches maxShaped it returns to zero and every dot is destroyed, which starts a new cycle.
 */
using UnityEngine;

public class CPull : MonoBehaviour
{
	private const float maxShaped = 15f;
	private const float speed = 0.2f;
	private const int dotNum = 6;
	private GameObject _player;
	private GameObject player
	{
		get
		{
			if( _player == null )
			{
				_player = GameObject.Find( "player" );
			}
			return _player;
		}
	}
	
	//指
	private GameObject _yubi;
	private GameObject yubi
	{
		get
		{
			if( !_yubi )
			{
				_yubi = transform.FindChild( "yubi" ).gameObject;
			}
			return _yubi;
		}
	}
	
	private GameObject _pullString;
	private GameObject pullString
	{
		get
		{
			if( !_pullString )
			{
				_pullString = transform.FindChild( "string" ).gameObject;
			}
			return _pullString;
		}
	}
	
	private float shapedWidth;
	private float startY;
	private GameObject[] dottedLine = new GameObject[dotNum];
	[SerializeField] private GameObject prefDot;

	void Start()
	{
		//指先を移動
		startY = player.transform.position.y - 8f;
		pullString.transform.position = new Vector3( 0f, player.transform.position.y + 8f, -15f );
		// The string child is placed 8 above the player and the fingertip 8 below it, both at z =
		// -15.
		yubi.transform.position = new Vector3( 0f, startY, -15f );
	}

	void Update()
	{
		// Example: at a frame rate of 30, this adds about 0.0067 per frame, so one 0-to-15 cycle
		// lasts about 2250 frames.
		shapedWidth += ( speed / _FPS.frameRate ); // 指先移動の繰り返し
		startY = player.transform.position.y - 8f;
		
		//点線を表示
		if( ( int )shapedWidth % 3 == 0 && !dottedLine[( int )( shapedWidth / 3 )] )
		{
			// A dot spawns while the whole part of shapedWidth is 0, 3, 6, 9 or 12, going into
			// slots 0 to 4, so each slot gets at most one dot per cycle.
			dottedLine[( int )( shapedWidth / 3 )] = ( GameObject )Instantiate( prefDot, new Vector3( yubi.transform.position.x + 1f, yubi.transform.position.y + 3f, yubi.transform.position.z + 3f ), prefDot.transform.rotation );
		}
		
		if( shapedWidth >= maxShaped )
		{
			shapedWidth = 0; // 指先を初めの位置に戻す

			for( int i = 0; i < dotNum; i++ )
			{
				if( dottedLine[i] )
				{
					Destroy( dottedLine[i] );
				}
			}
		}
		// The fingertip sits shapedWidth below startY, and startY follows the player's current
		// height.
		yubi.transform.position = new Vector3( yubi.transform.position.x, startY - shapedWidth, yubi.transform.position.z );
	}
	
	/// <summary>
	/// Unity delays the object's removal until the end of the frame, so the loop below still runs
	/// and removes any live dots.
	/// </summary>
	public void Destroy()
	{
		Destroy( gameObject );

		for( int i = 0; i < dotNum; i++ )
		{
			if( dottedLine[i] )
			{
				Destroy( dottedLine[i] );
			}
		}
		
		Destroy( this );
	}
}
