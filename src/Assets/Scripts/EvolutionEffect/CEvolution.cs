/*
 * Runs the evolution effect on the player. When evolutionFlg is set, the game pauses with
 * Time.timeScale 0, a black board and a separate renderer copy of the player appear, and the copy
 * blinks faster and faster. After the last blink, FinishEvolutionEffect restores time, sound,
 * camera and player state and calls Evolution. Evolution advances CSaveData's evolutionState from
 * status1, resets exp and status1, flags bosses and collected states, and refreshes the player.
 * CExpController sets evolutionFlg and waits for it to clear before it raises the level, and
 * ForceTermination ends a running effect at once.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(DragScript))]
public class CEvolution : MyMonoBehaviour
{
    private const float moveSpeed = 0.5f;

    private int frame;

    public bool evolutionFlg;

    /// <summary>
    /// Blink durations per step, multiplied by _FPS.frameRate to get an update count; they shrink
    /// from 30 to 4, so the blinking speeds up.
    /// </summary>
    public byte[] blinkFrame;
    private byte blinkIndex;

    private bool _effectFlg;
    private bool blinkStartFlg;

    private Vector3 moveDirection;
    private Vector3 roteSpeed;
    private float moveDistance;

    private CPlayer _cPlayer = null;
    private GameObject _player = null;
    private GameObject _playerRenderer = null;
    private CBlackBoardController _blackBoard = null;
    private CBossController _bossController = null;
    private CRubber _rubberGenerator = null;
    private DragScript _dragScrpt = null;
    private CExpGauge _expGauge = null;
    private DragScript _dragColliderDragScript = null;
    private CSoundController _soundController = null;
    private CCameraController _cameraController = null;


    #region SoundManager
    /// <summary>
    /// Makes the breath sound play once per blink phase; FinishEvolutionEffect clears it.
    /// </summary>
    bool SEFlg = false;
    #endregion



    void Awake()
    {
        frame = 0;
        evolutionFlg = false;
        blinkStartFlg = false;
        blinkIndex = 0;
        _effectFlg = false;
        blinkFrame    = new byte[9];
        blinkFrame[0] = 30;
        blinkFrame[1] = 30;
        blinkFrame[2] = 20;
        blinkFrame[3] = 15;
        blinkFrame[4] = 10;
        blinkFrame[5] = 6;
        blinkFrame[6] = 4;
        blinkFrame[7] = 4;
        blinkFrame[8] = 4;
    }

    void Start()
    {
        //call1time
        playerRenderer.transform.position = new Vector3(0.0f, 0.0f, 20.0f);
    }
	
	void Update ()
    {
        EvolutionEffect();
	}

    private void EvolutionEffect()
    {
        if (evolutionFlg)
        {
            blackBoard.Appear(true);
            
            // _effectFlg makes InitEvolutionEffect run once per effect; FinishEvolutionEffect
            // clears it for the next effect.
            if (!_effectFlg)
            {
                InitEvolutionEffect();
            }


            if (!blinkStartFlg)
            {
                transform.position = new Vector3(transform.position.x + moveDirection.x * moveSpeed / _FPS.frameRate,
                                                 transform.position.y + moveDirection.y * moveSpeed / _FPS.frameRate,
                                                 transform.position.z + moveDirection.z * moveSpeed / _FPS.frameRate);

                transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x + roteSpeed.x / _FPS.frameRate,
                                                      transform.rotation.eulerAngles.y + roteSpeed.y / _FPS.frameRate,
                                                      transform.rotation.eulerAngles.z + roteSpeed.z / _FPS.frameRate);


                if (transform.position == cPlayer.defaultPos)
                {
                    blinkStartFlg = true;
                    transform.rotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);

                    SoundManager.Instance.PlaySE(SoundManager.SE_007_breath);
                }
                else
                {
                    Vector3 afterMoveDirection = new Vector3(cPlayer.defaultPos.x - transform.position.x, cPlayer.defaultPos.y - transform.position.y).normalized;

                    if (moveDirection != afterMoveDirection)
                    {
                        transform.position = cPlayer.defaultPos;
                        blinkStartFlg = true;
                        transform.rotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);

                        SoundManager.Instance.PlaySE(SoundManager.SE_007_breath);
                    }
                }
            }
            else
            {
                if (!SEFlg)
                {
                    SoundManager.Instance.PlaySE(SoundManager.SE_007_breath);

                    SEFlg = true;
                }


                // Counts Update calls rather than scaled time, so the count keeps advancing while
                // Time.timeScale is 0.
                frame++;

                // Each entry covers two toggles: reaching the count hides the copy, and reaching
                // it again shows the copy and moves to the next entry. With nine entries, the
                // effect ends on the ninth re-show. For example, an entry of 4 at a frame rate of
                // 30 makes each toggle wait 120 updates.
                if (frame >= blinkFrame[blinkIndex] * _FPS.frameRate)
                {
                    if (playerRenderer.renderer.enabled)
                    {
                        playerRenderer.renderer.enabled = false;
                        frame = 0;
                    }
                    else
                    {
                        playerRenderer.renderer.enabled = true;
                        blinkIndex++;
                        frame = 0;

                        if (blinkIndex >= blinkFrame.Length)
                        {
                            FinishEvolutionEffect();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets up the effect on its first frame: music stops, playerRenderer starts drawing the player
    /// while this object's renderer is hidden, and the game is paused.
    /// </summary>
    private void InitEvolutionEffect()
    {
        //appear animation


        #region new

        SoundManager.Instance.StopBGM();


        playerRenderer.GetComponent<CRenderer>().StartRender(player, true);


        blinkIndex = 0;

        base.renderer.enabled = false;


        Time.timeScale = 0.0f;
        _effectFlg = true;
        

        // Direction and distance to the player's default position in x and y only; z stays 0.
        moveDirection = new Vector3(cPlayer.defaultPos.x - transform.position.x, cPlayer.defaultPos.y - transform.position.y);
        moveDistance = moveDirection.magnitude;
        moveDirection = moveDirection.normalized;

        float sec = moveDistance / moveSpeed;
        // Spreads the rotation back to (0, 0, 180) over the travel time distance / moveSpeed: each
        // axis angle is negated and divided by that time, and 180 is added to z first.
        roteSpeed = new Vector3(-transform.rotation.eulerAngles.x / sec, -transform.rotation.eulerAngles.y / sec, (-transform.rotation.eulerAngles.z + 180) / sec);


        // Ends any drag in progress on both the player and the drag collider before the pause
        // begins.
        dragScrpt.OnMouseUp();
        dragColliderDragScript.OnMouseUp();

        expGauge.StartBlink();

        cPlayer.flyingFlg = false;
        blinkStartFlg = true;
        cameraController.State = CameraState.evolutionApproach;
        #endregion
    }

    /// <summary>
    /// Time.timeScale returns to 1 and evolutionFlg is cleared here, which lets CExpController's
    /// Update apply the level up on a later frame.
    /// </summary>
    private void FinishEvolutionEffect()
    {

        SEFlg = false;

        //finish animation
        Time.timeScale = 1.0f;
        evolutionFlg = false;

        _effectFlg = false;
        blinkStartFlg = false;
        blinkIndex = 0;
        blackBoard.Disappear();

        base.renderer.enabled = true;
        playerRenderer.GetComponent<CRenderer>().FinishRender();
        base.renderer.enabled = true;

        Evolution();


        expGauge.StopBlink();

        cPlayer.flyingFlg = false;
        cPlayer.state = PlayerState.idle;
        player.GetComponent<CPlayerAnimationController>().ChangeAnimation(cPlayer.state);

        SoundManager.Instance.PlaySE(SoundManager.SE_002_evolution_new);
        SoundManager.Instance.PlayBGM(soundController.NowBGM);
        cameraController.State = CameraState.evolutionSeparate;
    }

    /// <summary>
    /// Ends the effect immediately when one is running; otherwise does nothing.
    /// </summary>
    public void ForceTermination()
    {
        if (evolutionFlg)
        {
            FinishEvolutionEffect();
        }
    }

    private void Evolution()
    {
        //exp
        CSaveData.data.exp = 0;

        //velocity
        player.rigidbody.velocity        = Vector3.zero;
        player.rigidbody.angularVelocity = Vector3.zero;


        //state pattern
        switch (CSaveData.data.evolutionState)
        {
            // Transition table keyed on the current state, with status1 choosing the branch. For
            // example, state 2 with status1 30 goes to 4 because 30 < 50, and state 1 with status1
            // 0 goes to 3. States 12 and 14 to 17 stay unchanged, as does 18, which has no case;
            // these match the states CExpController.CheckMaxLevel treats as final.
            case 0:
                CSaveData.data.evolutionState = 1;
                break;
            case 1:
                if (CSaveData.data.status1 >= 0){CSaveData.data.evolutionState = 3;}
                else{CSaveData.data.evolutionState = 2;}
                break;
            case 2:
                if (CSaveData.data.status1 <  50){CSaveData.data.evolutionState = 4;}
                else{CSaveData.data.evolutionState = 6;}
                break;
            case 3:
                if (CSaveData.data.status1 > -50){CSaveData.data.evolutionState = 5;}
                else{CSaveData.data.evolutionState = 6;}
                break;
            case 4:
                if (CSaveData.data.status1 <   0){CSaveData.data.evolutionState = 7;}
                else{CSaveData.data.evolutionState = 10;}
                break;
            case 5:
                if (CSaveData.data.status1 >   0){CSaveData.data.evolutionState = 8;}
                else{CSaveData.data.evolutionState = 10;}
                break;
            case 6:
                if (CSaveData.data.status1 <   0){CSaveData.data.evolutionState = 9;}
                else{CSaveData.data.evolutionState = 10;}
                break;
            case 7:
                if(CSaveData.data.status1 <    0){CSaveData.data.evolutionState = 11;}
                else{CSaveData.data.evolutionState = 12;}
                break;
            case 8:
                if(CSaveData.data.status1 >    0){CSaveData.data.evolutionState = 13;}
                else{CSaveData.data.evolutionState = 14;}
                break;
            case 9:
                if(CSaveData.data.status1 >    0){CSaveData.data.evolutionState = 15;}
                else{CSaveData.data.evolutionState = 16;}
                break;
            case 10:
                CSaveData.data.evolutionState = 16;
                break;
            case 11:
                CSaveData.data.evolutionState = 17;
                break;
            case 12:
                break;
            case 13:
                CSaveData.data.evolutionState = 18;
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:
                break;
            case 17:
                break;
        }

        // status1 is reset after the transition, so each step's branch depends only on changes to
        // status1 since the previous evolution.
        CSaveData.data.status1 = 0;
        CStatusString.CheckNowState();


        // A new state whose bossType entry is not none sets the save's bossAppearFlg and
        // CBossController.initHpFlg.
        if (CBossController.bossType[CSaveData.data.evolutionState] != BossType.none)
        {
            CBossController.initHpFlg        = true;
            CSaveData.data.bossAppearFlg = true;
        }

        // Marks the new state as obtained; the completion display, when present, is reloaded to
        // include it.
        CSaveData.data.catGetFlg[CSaveData.data.evolutionState] = true;


        GameObject obj = GameObject.Find("complete");
        if (obj)
        {
            obj.GetComponent<CCompleteRateDisplay>().Reload();
        }


        // Player size and material are refreshed after the state change.
        cPlayer.SetPlayerSize();
        cPlayer.setMaterial();


        GC.Collect();
    }







    #region private property

    /// <summary>
    /// Each of these properties finds its object by name or tag on first use and caches it; the
    /// GameObject ones look it up again if the cached object has been destroyed.
    /// </summary>
    private GameObject player
    {
        get
        {
            if (_player == null)
            {
                _player = GameObject.Find("player");
            }
            return _player;
        }
    }
    
    private CPlayer cPlayer
    {
        get { return _cPlayer??(_cPlayer = player.GetComponent<CPlayer>()); }
    }

    private CBlackBoardController blackBoard
    {
        get { return _blackBoard ?? (_blackBoard = GameObject.Find("blackBoard").GetComponent<CBlackBoardController>()); }
    }

    private GameObject playerRenderer
    {
        get
        {
            if (_playerRenderer == null)
            {
                _playerRenderer = GameObject.Find("playerRenderer");
            }
            return _playerRenderer;
        }
    }

    private CBossController bossController
    {
        get
        {
            return _bossController??(_bossController = GameObject.Find("GameController").GetComponent<CBossController>());
        }
    }

    private DragScript dragScrpt
    {
        get
        {
            return _dragScrpt??(_dragScrpt = this.GetInterfaceComponent<DragScript>());
        }
    }

    private DragScript dragColliderDragScript
    {
        get { return _dragColliderDragScript ?? (_dragColliderDragScript = GameObject.FindWithTag("dragCollider").GetComponent<DragScript>()); }
    }

    private CRubber rubberGenerator
    {
        get
        {
            return _rubberGenerator??(_rubberGenerator = GameObject.Find("rubberGenerator").GetComponent<CRubber>());
        }
    }

    private CExpGauge expGauge
    {
        get
        {
            // The gauge component lives on a child reached by this path under ExpGauge; FindChild
            // returns null if the path no longer matches.
            return _expGauge??(_expGauge = GameObject.Find("ExpGauge").transform.FindChild("Camera/Anchor/PanelGauge/Sprite (imgGauge)").GetComponent<CExpGauge>());
        }
    }

    private CSoundController soundController
    {
        get { return _soundController ?? (_soundController = GameObject.Find("GameController").GetComponent<CSoundController>()); }
    }

    private CCameraController cameraController
    {
        get { return _cameraController ?? (_cameraController = GameObject.Find("GameController").GetComponent<CCameraController>()); }
    }

    #endregion
}
