/*
 * Moves the object along a parabola from point 0 toward point 2, changing x by one unit each
 * frame. SetPoint stores the points and solves the coefficients. Start resets x and begins the
 * motion, and finishFlg becomes true once x has covered the horizontal distance between points 0
 * and 2.
 */
using UnityEngine;

public class CQuadraticCurve : MonoBehaviour
{
	private const float speed = 1f;
	
	private bool moveFlg;
	private bool _finishFlg;
	public bool finishFlg{ get{ return _finishFlg; } }
	
	private Vector2[] _point;
	private Vector2[] point
	{
		get
		{
			if( _point == null )
			{
				_point = new Vector2[3];
			}
			return _point;
		}
	}
	
	private float a, b, c;
	private float x, moveX;
	
	void Update()
	{
		if( moveFlg )
		{
			Run();
		}
	}
	
	void Run()
	{
		if( point[0].x <= point[2].x )
		{
			x++;
		}
		else
		{
			x--;
		}
		// y = a(x−x0)(x−x2) + b(x−x0) + c passes through points 0 and 2 for any a. The value of a
		// bends the curve so that it reaches point 1's height at the midpoint x.
		float y = a * ( x - point[0].x ) * ( x - point[2].x ) + b * ( x - point[0].x ) + c;
		
		transform.localPosition = new Vector3( x, y, transform.localPosition.z );
		
		//ポイント２に到着したら処理を終える
		if( moveX <= Mathf.Abs( x - point[0].x ) )
		{
			_finishFlg = true;
			moveFlg = false;
		}
	}
	
	//a,b,cを計算
	void Calculate()
	{
		c = point[0].y;
		b = ( point[2].y - point[0].y ) / ( point[2].x - point[0].x );
		// a is chosen so that the curve at x = (x0+x2)/2 equals point 1's y; point 1's own x is
		// not used.
		a = ( point[1].y - point[0].y - ( ( point[2].y - point[0].y ) / ( point[2].x - point[0].x ) * ( ( point[0].x + point[2].x ) / 2f - point[0].x ) ) ) / ( ( point[2].x - point[0].x ) / 2f * ( ( point[0].x - point[2].x ) / 2f ) );
	}
	
	public void SetPoint( Vector2 point0, Vector2 point1, Vector2 point2 )
	{
		point[0] = point0;
		point[1] = point1;
		point[2] = point2;
		
		moveX = Mathf.Abs( point[0].x - point[2].x );
		
		Calculate();
	}
	
	/// <summary>
	/// Unity also calls this public Start once before the first Update, so the motion begins then,
	/// even with points still at zero if SetPoint has not run.
	/// </summary>
	public void Start()
	{
		moveFlg = true;
		_finishFlg = false;
		x = point[0].x;
	}
	
	public void Stop()
	{
		moveFlg = false;
	}
}
