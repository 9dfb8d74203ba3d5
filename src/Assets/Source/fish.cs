/*
 * Pairs a spawned fish object with the frame it was generated in.
 */
using UnityEngine;

public struct tagFish{

	GameObject obj;
	long generateTime;		// 魚を生成したフレーム



	//プロパティ
	public GameObject Obj{
		get{return obj;}
		set{obj=value;}
	}
	
	public long GenerateTime{
		get{return generateTime;}
		set{generateTime=value;}
	}
}
