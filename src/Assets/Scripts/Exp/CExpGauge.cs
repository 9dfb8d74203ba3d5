/*
 * Supplies CGauge with the current exp as target() and the current level's table entry as
 * maxValue(), and blinks the gauge as it fills. Blinking starts at 70 percent and speeds up
 * linearly toward full, except at a final evolution state.
 */
using UnityEngine;

public class CExpGauge : CGauge
{
    private CExpController _expController = null;


    private float valueRatio;
    private float maxBlinkSpeed;
    private float startBlinkSpeed;
    private float blinkStartRatio;

    private expGaugeState state;
    private float scaleUpFrame;
    private float originScale;


    void Awake()
    {
        base.Awake();

        maxBlinkSpeed   = 0.05f;
        startBlinkSpeed = 0.01f;
        blinkStartRatio = 0.7f;
    }

    void Update()
    {
        SuperUpdate();

        valueRatio = (float)(value) / (float)(maxValue());

        
        //blinking
        if (valueRatio >= blinkStartRatio)
        {
            // At a final state, neither StartBlink nor StopBlink is called here while the ratio is
            // above the threshold.
            if (!expController.CheckMaxLevel())
            {
                StartBlink();
                // Linear in the fill ratio, from 0.01 at 0.7 up to 0.05 at 1.0; at a ratio of 0.85
                // it is 0.01 + 0.04 * 0.15 / 0.3 = 0.03.
                blinkSpeed = startBlinkSpeed + (((maxBlinkSpeed - startBlinkSpeed) * (valueRatio - blinkStartRatio)) / (1.0f - blinkStartRatio));
            }
        }
        else
        {
            StopBlink();
        }



        //animation
        if (scaleUpFrame > 0.0f)
        {
            scaleUpFrame -= 1.0f / _FPS.frameRate;
        }

        switch (state)
        {
            case expGaugeState.scaleUp:
                ScaleUp();
                break;
            case expGaugeState.scaleDown:
                break;
        }
        ScaleUp();
    }

    private void ScaleUp()
    {
        
    }

    public void StartScaleUp()
    {
        state = expGaugeState.scaleUp;
    }

    #region private property

    private CExpController expController
    {
        get
        {
            return _expController ?? (_expController = GameObject.Find("GameController").GetComponent<CExpController>());
        }
    }

    #endregion


    protected override int target()
    {
        return CSaveData.data.exp;
    }

    protected override int maxValue()
    {
        return expController.ExpTable[CSaveData.data.level];
    }
}
