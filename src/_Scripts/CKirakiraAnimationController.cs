using UnityEngine;

//BossLightのどれか
[RequireComponent(typeof(CSpriteSheet))]
public class CKirakiraAnimationController : MonoBehaviour {
	private CSpriteSheet _spriteSheet;
	// Use this for initialization
	void Start () {
		//player->BossLight
		spriteSheet.AnimationNum = 1;
		// Sets up slot 0 only: frames 0 to 3, no recycling, looping.
		spriteSheet.myAnimation[0] = new MyAnimation (0, /*start:はじめのコマ*/ 0,  /*num:コマ数*/ 4,  /*comaRecycleCount: リサイクルしない場合は1、ｎ回リサイクルしー場合はn+1をしてする*/ 1, /*repeatFlg: アニメーションを繰り返すかどうか*/ true);
		spriteSheet.SetAnimation (0);

	}
	
	//アニメーション切り替えメソッド
	public void ChangeAnimation(PlayerState state){
		// The state's byte value is used directly as the animation slot.
		spriteSheet.SetAnimation ((byte)state);
	}

	//spriteSheet
	private CSpriteSheet spriteSheet{
		get{
			// RequireComponent ensures GetComponent finds one. The result is cached after the
			// first call.
			return _spriteSheet ?? (_spriteSheet = GetComponent<CSpriteSheet>());
		}
	}
}
