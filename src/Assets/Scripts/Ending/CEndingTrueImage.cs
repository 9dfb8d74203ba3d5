/*
 * Moves one ending image down from its spawn point, holds it there as a collider for a while, then
 * lifts it off the top of the screen. Start records the starting height and increments the
 * spawning CEndingTrue's imageIndex, so endingTrue must already be assigned. Once the image leaves
 * the top, it asks the endingTrue-tagged object to destroy the whole current row.
 */
using UnityEngine;

public class CEndingTrueImage : MonoBehaviour
{
    private const float StopFrame = 90.0f;
    
    #region move
    

    private const float moveSpeed = 0.5f;
    private const float moveLimit = 60.0f;
    private bool upFlg;


    #endregion


    private GameObject _mainNail;
    private BoxCollider _boxCollider;
    private CPlayer _player;


    private float startY;
    private float stopFrame;


    public CEndingTrue endingTrue;
    


	void Start ()
    {
        boxCollider.enabled = false;

        
        
        upFlg = false;


        startY = transform.localPosition.y;
        


        // endingTrue is set by CEndingTrue.GenerateImage right after Instantiate, before this
        // Start runs.
        endingTrue.imageIndex++;
    }
	
	
	void Update ()
    {
        Run();
        
        CheckIsTrigger();
    }

    private void Run()
    {
        if (!upFlg)
        {
            // Descends until it is 60 units below where it started; the collider is enabled only
            // once the image has stopped.
            if (transform.localPosition.y <= startY - moveLimit)
            {
                boxCollider.enabled = true;


                // The hold time grows by 1/_FPS.frameRate per update; when it reaches StopFrame
                // the image starts rising.
                stopFrame += 1.0f / _FPS.frameRate;
                if (stopFrame >= StopFrame)
                {
                    upFlg = true;
                }
            }
            else
            {
                float moveY = transform.position.y - moveSpeed / _FPS.frameRate;

                transform.position = new Vector3(transform.position.x, moveY, transform.position.z);
            }
        }
        else
        {
            float moveY = transform.position.y + moveSpeed / _FPS.frameRate;

            transform.position = new Vector3(transform.position.x, moveY, transform.position.z);




            bool[] screenOut = CScreen.CheckScreenOut(gameObject, false);
            // Once CheckScreenOut reports the image out at the top, every image in the row is
            // destroyed, including this one.
            if (screenOut[movingObject.top])
            {
                GameObject img = GameObject.FindWithTag("endingTrue");
                img.GetComponent<CEndingTrue>().DestroyImage();
            }
        }
    }

    private void CheckIsTrigger()
    {
        if (boxCollider.enabled)
        {
            // The image blocks the player only while the player moves sideways; in any other state
            // the player passes through.
            if (player.state == PlayerState.moveRight || player.state == PlayerState.moveLeft)
            {
                boxCollider.isTrigger = false;
            }
            else
            {
                boxCollider.isTrigger = true;
            }
        }
    }


    private void oldUpdate()
    {
        float moveX = transform.position.x - moveSpeed / _FPS.frameRate;

        transform.position = new Vector3(moveX, transform.position.y, transform.position.z);



        bool[] screenOut = CScreen.CheckScreenOut(gameObject, true);
        if (screenOut[movingObject.left])
        {
            GameObject img = GameObject.FindWithTag("endingTrue");
            img.GetComponent<CEndingTrue>().DestroyImage();
        }
    }

    #region private property

    private GameObject mainNail
    {
        get
        {
            if (!_mainNail)
            {
                _mainNail = GameObject.Find("mainNail");
            }


            return _mainNail;
        }
    }

    private BoxCollider boxCollider
    {
        get
        {
            if (!_boxCollider)
            {
                _boxCollider = GetComponent<BoxCollider>();
            }

            return _boxCollider;
        }
    }

    private CPlayer player
    {
        get { return _player ?? (_player = GameObject.Find("player").GetComponent<CPlayer>()); }
    }

    #endregion
}
