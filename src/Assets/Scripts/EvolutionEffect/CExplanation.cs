/*
 * Pauses the game and shows the black board while an explanation is up, then closes it on a touch.
 * Start takes effect only when Time.timeScale is exactly 1, so Update keeps retrying it while
 * another pause is active.
 */
using UnityEngine;

public class CExplanation : MonoBehaviour
{
    private float startTime;
    private CBlackBoardController _blackBoardController = null;


    #region flag

    private bool startFlg;

    #endregion


    private CBlackBoardController blackBoardController
    {
        get
        {
            return _blackBoardController??(_blackBoardController = GameObject.Find("blackBoard").GetComponent<CBlackBoardController>());
        }
    }


	void Start ()
    {
        if (!startFlg && Time.timeScale == 1.0f)    //physics pause
        {
            Time.timeScale = 0.0f;
            blackBoardController.Appear(false);
            startTime = Time.realtimeSinceStartup;
            startFlg  = true;
        }
	}
	
	
	void Update ()
    {
        if (!startFlg)
        {
            Start();
        }
        else
        {
            if (CTouch.checkTouch())
            {
                float finishTime = Time.realtimeSinceStartup - startTime;

                // Uses real time, which keeps advancing at timeScale 0; touches in the first three
                // seconds are ignored.
                if (finishTime >= 3.0f)
                {
                    Finish();
                }
            }
        }
	}

    private void Finish()
    {
        Time.timeScale = 1.0f;
        blackBoardController.Disappear();
        Destroy(gameObject);
        Destroy(this);
    }
}
