/*
 * Gives the sprite sheet a single animation slot and starts it. Callers can then switch animation
 * by passing a PlayerState, whose value is used as the slot index.
 */
using UnityEngine;

[RequireComponent( typeof( CSpriteSheet ) )]
public class CRareFishAnimationController : MonoBehaviour
{
	private CSpriteSheet _spriteSheet;
	private CSpriteSheet spriteSheet
	{
		get
		{
			return _spriteSheet ?? (_spriteSheet = GetComponent<CSpriteSheet>());
		}
	}
	
	public void Start()
	{
		spriteSheet.AnimationNum = 1;
		
		//アニメーションをセット
		spriteSheet.myAnimation[0] = new MyAnimation( Animation_Index.STOP, 0, 2, 1, true );
		
		//開始アニメーションを設定
		spriteSheet.SetAnimation( 0 );
	}
	
	public void ChangeAnimation( PlayerState state )
	{
		// Only slot 0 is set up in Start, so any PlayerState whose value is not 0 points at a slot
		// not set here.
		spriteSheet.SetAnimation( ( byte )state );
	}
}
