/*
 * Converts between degrees and radians using 360 degrees = 2π; for example, 180 degrees gives π.
 */
using UnityEngine;

public static class CRadian
{
	//度数法から弧度法へ変換
	public static float DegreeToRadian( float degree )
	{
		return 2 * Mathf.PI * ( degree / 360.0F );
	}
	
	//弧度法から度数法へ変換
	public static float RadianToDegree( float radian )
	{
		return radian * ( 360.0F / ( 2 * Mathf.PI ) );
	}
}
