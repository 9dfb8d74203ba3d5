/*
 * Fades this object's material alpha up from 0 to full opacity on its own after Start, and back
 * down to 0 once FadeOut has been called. Update runs the fade-in until it reports completion and
 * runs the fade-out every frame while its flag is set. It then writes the current alpha into the
 * material color and keeps the RGB channels. Other scripts start the fade-out with FadeOut and
 * poll isRunningFadeOut and isFadeOutFinish.
 */
using UnityEngine;

public class CFadeImage : MonoBehaviour
{
    private const float MaxAlpha  = 1.0f;
    private const float fadeSpeed = 0.01f;

    private float alpha;
    private bool fadeOutFlg;
    private bool fadeInFlg;

    private bool _fadeOutFinishFlg;

    public CFadeImage()
    {
    }

	void Start ()
    {
        alpha       = 0.0f;
        fadeOutFlg  = false;
        fadeInFlg   = false;
        
        // Starts fully transparent, so the fade-in begins from nothing.
        renderer.material.color = new Color(
            renderer.material.color.r,
            renderer.material.color.g,
            renderer.material.color.b,
            alpha);
	}

	
	
	private void Update ()
    {
        if (!fadeInFlg)
        {
            fadeInFlg = FadeIn();
        }
        if (fadeOutFlg)
        {
            // Holds only the latest call's result: RunFadeOut returns true on the frame alpha
            // reaches 0 and false afterwards, because alpha is no longer above 0.
            _fadeOutFinishFlg = RunFadeOut();
        }

        renderer.material.color = new Color(
    renderer.material.color.r,
    renderer.material.color.g,
    renderer.material.color.b,
    alpha);
    }

    /// <summary> Fade if alpha value <= 1 / frame </summary>
    /// <returns> True : FadeInFinish </returns>
    private bool FadeIn()
    {
        if (alpha < MaxAlpha)
        {
            // The step per update is fadeSpeed divided by _FPS.frameRate; at a rate of 60 that is
            // about 0.000167, so a full fade takes about 6000 updates.
            alpha += fadeSpeed / _FPS.frameRate;
            if (alpha >= MaxAlpha)
            {
                alpha = MaxAlpha;

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Starts the fade out.
    /// </summary>
    public void FadeOut()
    {
        fadeOutFlg = true;
    }
    
    /// <summary> Fade if alpha value >= 0 / frame </summary>
    /// <returns> True : FadeOutFinish </returns>
    private bool RunFadeOut()
    {
        if (0.0f < alpha)
        {
            alpha -= fadeSpeed / _FPS.frameRate;
            if (0.0f >= alpha)
            {
                alpha = 0.0f;

                return true;
            }
        }
        return false;
    }

    #region getter / setter

        public bool isFadeOutFinish
        {
            get { return _fadeOutFinishFlg; }
        }

        public bool isRunningFadeOut()
        {
            return fadeOutFlg;
        }

    #endregion
}
