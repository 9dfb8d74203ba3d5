/*
 * Gives the sprite sheet one animation whose first argument is a random value from 0 to 3, and
 * then selects it with SetAnimation(0).
 */
using UnityEngine;

[RequireComponentAttribute(typeof(CSpriteSheet))]

public class CCoinAnimationController : MonoBehaviour {
    private CSpriteSheet _spriteSheet;
    private CSpriteSheet spriteSheet{get{return _spriteSheet ?? (_spriteSheet = GetComponent<CSpriteSheet>());}}
 
	public void Start () {
        spriteSheet.AnimationNum = 1;
        spriteSheet.myAnimation[0] = new MyAnimation( (byte)UnityEngine.Random.Range(0,4),0,4,1,true);
        spriteSheet.SetAnimation(0);
	}
	
}
