/*
 * An abstract base for a gauge whose sprite is scaled horizontally to show a value that runs from
 * minus to plus maxValue. The value is mapped to a ratio from 0 to 1 and then to a fraction of the
 * x scale captured in Awake. Subclasses supply target and maxValue and call SuperUpdate every
 * frame. Each call copies a changed target into value, eases the shown scale toward the new ratio,
 * and steps the blink.
 */
using UnityEngine;

public abstract class CInteractiveGauge : MonoBehaviour {
    UnityEngine.GameObject _gaugeRight;
    UnityEngine.GameObject _gaugeLeft;
    Color originColor;
    Vector3 maxScale;
    /// <summary>
    /// This is the last target value seen. The gauge reacts only when target() differs from it.
    /// </summary>
    protected int value;
    protected int targetValue;
    /// <summary>
    /// ratio is the goal scale fraction, and oldRatio is the fraction currently shown while the
    /// animation catches up.
    /// </summary>
    float ratio;
    float oldRatio;
    UISprite _sprite;
    UISprite sprite {
        get {
            if(_sprite == null) {
                _sprite = GetComponent<UISprite>();
            }
            return _sprite;
        }
    }
    bool _blinkFlg = false;
    bool blinkSign = false;
    bool blinkFlg {
        get {
            return _blinkFlg;
        }
        set {
            _blinkFlg = value;
        }
    }
    float blink = 0f;
    UnityEngine.GameObject gaugeRight {
        get {
            return _gaugeRight != null ? _gaugeRight : _gaugeRight = transform.Find("gaugeRight").gameObject;
        }
    }
    UnityEngine.GameObject gaugeLeft {
        get {
            return _gaugeLeft != null ? _gaugeLeft : _gaugeLeft = transform.Find("gaugeLeft").gameObject;
        }
    }
    /// <summary>
    /// The range is symmetric, so the value 0 always sits at the gauge's midpoint.
    /// </summary>
    protected int minValue() {
        return -1 * maxValue();
    }
    protected abstract int target();
    protected abstract int maxValue();
    float blinkSpeed = 0.05f;
    float animSpeed = 0.01f;

	// Use this for initialization
	void Awake () {
        // Captures the full scale and the colour before Start shrinks the gauge, so later ratios
        // and tints are taken from the untouched values.
        maxScale = transform.localScale;
        originColor = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a);
	}

    void Start() {
        CalcRatio();
        oldRatio = ratio;
        transform.localScale = new Vector3(maxScale.x * ratio, maxScale.y, maxScale.z);
    }
	// Update is called once per frame
	protected void SuperUpdate () {
        if(value != target()) {
            value = target();
            UpdateGauge();
        }
        Animation();
        Blink();
	}

    public void Reload() {
        CalcRatio();
        oldRatio = ratio;
        transform.localScale = new Vector3(maxScale.x * ratio, maxScale.y, maxScale.z);
    }

    void CalcRatio() {
        // For example, with maxValue 100, a value of -50 gives (−50+100)/200 = 0.25, and 100 gives
        // 1. The 1f forces float division.
        ratio = (1f * value + maxValue()) / (maxValue() * 2);
    }

    protected void Animation() {
        // Steps oldRatio toward ratio by 0.01 per call and clamps it so it never overshoots, so a
        // full swing from 0 to 1 takes 100 calls.
        if(oldRatio < ratio) {
            oldRatio += animSpeed;
            if(oldRatio >= ratio) {
                oldRatio = ratio;
            }
        }
        else if(oldRatio > ratio) {
            oldRatio -= animSpeed;
            if(oldRatio <= ratio) {
                oldRatio = ratio;
            }
        }
        transform.localScale = new Vector3(maxScale.x * oldRatio, maxScale.y, maxScale.z);
    }

    protected void UpdateGauge() {
        // The order matters here: the scale first snaps to the old ratio, then ratio is recomputed
        // from the new value. Animation then eases from the old ratio to the new one. For example,
        // moving from 0.5 to 1 grows the gauge by 0.01 each frame.
        if(oldRatio != ratio) {
            transform.localScale = new Vector3(maxScale.x * ratio, maxScale.y, maxScale.z);
        }
        oldRatio = ratio;
        CalcRatio();
    }

    protected void Blink() {
        if(blinkFlg) {
            if(!blinkSign) {
                // The step is blinkSpeed divided by _FPS.frameRate, and blink bounces between 0
                // and 0.5.
                blink += blinkSpeed / _FPS.frameRate;
            }
            else {
                blink -= blinkSpeed / _FPS.frameRate;
            }
            if(blink >= 0.5f) {
                blinkSign = true;
            }
            if(blink <= 0f) {
                blinkSign = false;
            }

            sprite.color = new Color(originColor.r - blink, originColor.g - blink, originColor.b - blink, originColor.a);
        }
    }

    public void StartBlink() {
        blinkFlg = true;
    }
    public void StopBlink() {
        blinkFlg = false;
        // Restores the colour captured in Awake, so stopping at any point leaves no tint behind.
        sprite.color = new Color(originColor.r, originColor.g, originColor.b, originColor.a);
    }
}
