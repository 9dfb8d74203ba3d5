/*
 * Configures the attached sprite sheet with one animation entry on start and switches its
 * animation by player state afterwards.
 */
using UnityEngine;

[RequireComponent(typeof(CSpriteSheet))]

public class CFastFishAnimationController : MonoBehaviour {

	CSpriteSheet _spriteSheet;

	CSpriteSheet spriteSheet{
		get{
			return _spriteSheet ?? (_spriteSheet = GetComponent<CSpriteSheet> ());
		}
	}

	public void Start(){
		spriteSheet.AnimationNum = 1;
		spriteSheet.myAnimation [0] = new MyAnimation (0, 1, 4, 1, true);

		spriteSheet.SetAnimation ( 0 );
	}


	public void ChangeAnimation( PlayerState state ){

		// The state's enum value becomes the animation index.
		spriteSheet.SetAnimation ( (byte)state );

	}
}
