/*
 * Fast fish kind: uses a move speed of 0.5 and spawns a bone hit effect. Update runs the base
 * state machine except while CFrameController.pauseFlg is set.
 */
using UnityEngine;

public class CFastFish : CFish
{
    private const float fastMoveSpeed = 0.5f;


    public CFastFish()
    {
    }

    protected override void Start()
    {
        type = Kind.fast;
    }

    void Update()
    {
        if (!CFrameController.pauseFlg)
        {
            RunState();
        }
    }

    public override void Move(int moveFrame)
    {
        moveSpeed = fastMoveSpeed;

        // One CFishMove is built per movement and reused on each call until it reports finished;
        // it is then discarded, so the next Move starts fresh with the current direction.
        if (_fishMove == null)
        {
            //init
            _fishMove = new CFishMove(gameObject, mainNail, moveFrame, moveSpeed, direction);
        }

        CFishMove.MoveResult result = _fishMove.Move();


        if (result.directionSign.x == -1.0f)
        {
            ReverseFishImage();
        }

        if (result.isMoveFinish)
        {
            state = State.wait;

            _fishMove = null;
        }
    }

    protected override void RunEffect()
    {
        GameObject.Find("GameController").GetComponent<CHitEffectController>().SetEffect(EffectType.bone, transform.position);
    }
}
