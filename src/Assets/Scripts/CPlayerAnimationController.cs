/*
 * Fills the sprite sheet's six-entry animation table and switches animations by PlayerState value.
 * Start must run before ChangeAnimation, which CPlayer ensures by calling it from Awake.
 */
using UnityEngine;

[RequireComponent(typeof(CSpriteSheet))]
public class CPlayerAnimationController : MonoBehaviour {

	private CSpriteSheet _spriteSheet;

	public void Start () {
		spriteSheet.AnimationNum = 6;
		//基本
		//プレイヤーのアニメーション（ステートごとにアニメーション）
		
		spriteSheet.myAnimation[0] = new MyAnimation(0,0,4,1,true);

		spriteSheet.myAnimation[1] = new MyAnimation(0,0,1,1,true);

		spriteSheet.myAnimation[2] = new MyAnimation(0,2,4,1,true);

		spriteSheet.myAnimation[3] = new MyAnimation(0,1,4,1,true);

		spriteSheet.myAnimation[4] = new MyAnimation(0,3,4,1,false);

		spriteSheet.myAnimation[5] = new MyAnimation(0,4,4,1,false);

		
		// Entry 0 is the initial animation.
		spriteSheet.SetAnimation (0);
	}

	public void ChangeAnimation(PlayerState state)
	{
		// The state's numeric value is the table index.
		spriteSheet.SetAnimation ((byte)state);
	}

	private CSpriteSheet spriteSheet
	{
		get{ return _spriteSheet ?? (_spriteSheet = GetComponent<CSpriteSheet>()); }
	}
}
