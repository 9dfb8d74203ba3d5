/*
 * Static helpers that convert between screen space and world space through Camera.main. The edge
 * lookups and the off-screen test unproject screen corners at the distance between the camera and
 * a given z, so they return the visible edges at that depth. The two scale and position helpers
 * keep an object's screen position or apparent size when it moves to another depth.
 */
using UnityEngine;

public class CScreen : MonoBehaviour {
	
	public const int directionNum = (int)Direction.num;
	public const int supposeX = 320;
	public const int supposeY = 480;
	
	public static float screenScale
	{
		get
		{
			// Ratio of the real screen width to the 320-pixel design width; a screen 640 pixels
			// wide gives 2.
			return Screen.width / (float)supposeX;
		}
	}
	
	// 画面外判定を全ての物に対応させた
	public static bool[] CheckScreenOut(GameObject gameObject, bool directionFlg)
	{
		// With directionFlg true the result has directionNum entries, one per Direction. Otherwise
		// it has a single entry, which is true when any edge is crossed. Left and right are
		// checked as an exclusive pair, as are up and down, and a position exactly on an edge
		// counts as outside.
		bool[] tmp = new bool[directionNum];
		bool[] tmpFlg = new bool[1];
		tmpFlg[0] = false;
		
		for(int i=0; i<directionNum; i++)
		{
			tmp[i] = false;
		}
		
		if(gameObject.transform.position.x <= Camera.main.ScreenToWorldPoint (new Vector3(0, 0, gameObject.transform.position.z - Camera.main.transform.position.z)).x)
		{
			tmp[(int)Direction.left] = true;
			tmpFlg[0] = true;
		}
		else if(gameObject.transform.position.x >= Camera.main.ScreenToWorldPoint (new Vector3(Screen.width, 0, gameObject.transform.position.z - Camera.main.transform.position.z)).x)
		{
			tmp[(int)Direction.right] = true;
			tmpFlg[0] = true;
		}
		
		if(gameObject.transform.position.y >= Camera.main.ScreenToWorldPoint (new Vector3(0, Screen.height, gameObject.transform.position.z - Camera.main.transform.position.z)).y)
		{
			tmp[(int)Direction.up] = true;
			tmpFlg[0] = true;
		}
		else if(gameObject.transform.position.y <= Camera.main.ScreenToWorldPoint (new Vector3(0, 0, gameObject.transform.position.z - Camera.main.transform.position.z)).y)
		{
			tmp[(int)Direction.down] = true;
			tmpFlg[0] = true;
		}
		
		if(directionFlg == true)
		{
			return tmp;
		}
		else
		{
			return tmpFlg;
		}
	}
	
	public static float GetWorldLeftEdge(float z)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(0, 0, z - Camera.main.transform.position.z)).x;
	}
	
	public static float GetWorldRightEdge(float z)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, z - Camera.main.transform.position.z)).x;
	}
	
	public static float GetWorldTopEdge(float z)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, z - Camera.main.transform.position.z)).y;
	}
	
	public static float GetWorldBottomEdge(float z)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(0, 0, z - Camera.main.transform.position.z)).y;
	}


	//3D時に渡したワールド座標と同じ位置のワールド座標を返す
	public static Vector3 ReturnUnchangedWorld(Vector3 vec3NowWorld, float chengedZ)
	{
		// Projects the point to the screen and back at the new depth, so it stays on the same
		// screen pixel.
		Vector3 vec3Screen = Camera.main.WorldToScreenPoint(vec3NowWorld);
		Vector3 vec3Return = Camera.main.ScreenToWorldPoint(new Vector3(vec3Screen.x, vec3Screen.y, chengedZ - Camera.main.transform.position.z));
		return vec3Return;

	}

	//3D時の同じサイズに見えるサイズを返す
	public static Vector3 ReturnLooksLikeUnChangedScale(Vector3 vec3OriginLocalScale, float originZ, float chengedZ)
	{
		// Scales by the ratio of the camera distances. With the camera at z -10, moving from z 0
		// to z 10 doubles the scale, since the distances are -20 over -10.
		float originDistance = Camera.main.transform.position.z - originZ;
		float chengedDistance = Camera.main.transform.position.z - chengedZ;

		float rateScale = chengedDistance/originDistance;
		Vector3 vec3Scale = new Vector3(vec3OriginLocalScale.x * rateScale , vec3OriginLocalScale.y * rateScale, vec3OriginLocalScale.z * rateScale);
		return vec3Scale;
	}
	
	
	
}
