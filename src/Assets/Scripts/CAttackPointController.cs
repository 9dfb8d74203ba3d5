/*
 * Sets the saved attack point to 10 per combo of the object named player. For example, 3 combos
 * give 30, and 5 give AttackPointMax, which is 50.
 */
using UnityEngine;

public class CAttackPointController : MonoBehaviour {

	public const int AttackRate = 10;					//コンボ1つあたりの攻撃力
	public const int AttackPointMax = 5 * AttackRate;	//最大コンボ時の攻撃力

	private CPlayer _player;
	private CPlayer player {
		get { return _player ?? (_player = GameObject.Find("player").GetComponent<CPlayer>()); }
	}

	//コンボ数から攻撃力を決める
	public void CalcAttackPoint()
	{
		CSaveData.data.attackPoint = player.ComboCount * AttackRate;
	}
}
