using UnityEngine;

//抽選メソッド
public class CLottery : MonoBehaviour {

	//[引数]
	//rateTable[i]: 抽選確率(パーセンテージ)
	//per: 1から数え上げるときの最大数 Random.Range(1,per)
	//[返り値]インデックス
	public static int Lottery(int[] rateTable ,int per){
		// rand runs from 1 to per inclusive, and the buckets are consecutive ranges; e.g. {30, 70}
		// with per 100 and rand 45 skips 1 to 30 and returns 1. If the rates sum below rand, the
		// result is -1.
		int rand = Random.Range (1,per+1);

		int endRate = 0;
		for (int i = 0; i < rateTable.Length; i++) {
			if(endRate < rand && rand <= endRate + rateTable[i])
				{
				return i;
			}
			endRate += rateTable[i];
		}

		Debug.Log ("CLottey : LotteryError");
		return -1;
	}
}
