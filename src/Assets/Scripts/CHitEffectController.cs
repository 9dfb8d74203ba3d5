/*
 * While effectFlg is set, freezes time and pauses, and counts frames unless the blackboard is
 * stopped. It then spawns the stored effect, restores time and clears the player's eating flag.
 */
using UnityEngine;

public class CHitEffectController : MonoBehaviour
{
	private const int effectFrame = 30;
	public bool effectFlg = false;
	[SerializeField]
	GameObject prefHitEffect;

	float targetLife=0;
	int frame = 0;
	EffectType effectType=EffectType.none;
	Vector3 effectPos;

	private CBlackBoardController _blackBoard = null;
	private CBlackBoardController blackBoard {
		get { return _blackBoard ?? ( _blackBoard = GameObject.Find("blackBoard").GetComponent<CBlackBoardController>() ); }
	}


	private CPlayer _player = null;
	private CPlayer player {
		get { return _player ?? ( _player = GameObject.Find("player").GetComponent<CPlayer>() ); }
	}

	private CHitEffectGenerator _hitEffectGenerator = null;
	CHitEffectGenerator hitEffectGenerator {
		get { return _hitEffectGenerator ?? ( _hitEffectGenerator = GameObject.Find("GameController").GetComponent<CHitEffectGenerator>() ); }
	}

	
	void Start () {
		effectFlg = false;
		effectType = EffectType.none;
		frame = 0;
	}
	
	void Update () {

		if( effectFlg == true ) {
			// Both are applied again every frame while the effect is active.
			Time.timeScale = 0;
			CPauseController.StartPause();
			
			if( blackBoard.StopFlg == false ) {
				frame++;
			}
			// Update still runs at timeScale 0, so this counts real frames: 30 × frameRate, for
			// example 1800 at a frameRate of 60.
			if( frame >= effectFrame * _FPS.frameRate ) {

				switch( effectType ) {
				case EffectType.bone:
					hitEffectGenerator.GenerateBoneEffect( effectPos );
					break;
				case EffectType.fishBone:
					hitEffectGenerator.GenerateFishBoneEffect( effectPos );
					break;
				}

				effectFlg = false;
				Time.timeScale = 1;
				frame = 0;
				player.EatingFlg = false;
				CPauseController.StopPause();
			}
		}

	}


	/// <summary>
	/// Only stores the type and position; effectFlg must be set separately to start the sequence,
	/// and EffectType.none spawns nothing.
	/// </summary>
	public void SetEffect( EffectType type, Vector3 pos ) {
		effectType = type;
		effectPos = pos;
	}
}
