/*
 * Wraps a whole button prefab whose NGUI button sits at the fixed path
 * Camera/Anchor/PanelButton/Image Button, with its sprite in a child named Background. It can
 * route the click to a named object and method, and it can enable, disable, hide, move and rescale
 * the button. It can also change the side its UIAnchor pins it to. While blinkFlg is set, Update
 * pulses the sprite darker and lighter. Every tint is an offset from the original colour, which is
 * captured on first use.
 */
using UnityEngine;

public class CImageButtonForRoot : MonoBehaviour {
    /// <summary>
    /// The step is 0.02 per frame, so going from 0 to 0.5 takes 25 frames and a full pulse about
    /// 50.
    /// </summary>
    const float blinkSpeed = 0.02f;
    UIAnchor _uiAnchor;
    UISprite _sprite;
    UISprite sprite {
        get {
            // The sprite is found once by its full path and then cached.
            if(_sprite == null) {
                _sprite = transform.FindChild("Camera/Anchor/PanelButton/Image Button/Background").GetComponent<UISprite>();
            }
            return _sprite;
        }
    }
    /// <summary>
    /// A red value of -1 marks the colour as not yet captured. The real colour is read from the
    /// sprite on first use.
    /// </summary>
    Color _originColor = new Color(-1, 0, 0, 0);
    Color originColor {
        get {
            if(_originColor.r == -1) {
                _originColor = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a);
            }
            return _originColor;
        }
    }
    [SerializeField]
    bool AutoDark = true;
    bool _blinkFlg = false;
    bool blinkSign = false;
    float blink = 0f;
	
	// Update is called once per frame
	void Update () {
        if(blinkFlg) {
            Blink();
        }
	}

    void Blink() {
        // blink rises until it reaches 0.5, then falls until it reaches 0, and then repeats.
        if(!blinkSign) {
            blink += blinkSpeed;
        }
        else {
            blink -= blinkSpeed;
        }
        if(blink >= 0.5f) {
            blinkSign = true;
        }
        if(blink <= 0f) {
            blinkSign = false;
        }

        // Subtracts blink from each RGB channel and keeps alpha.
        sprite.color = new Color(originColor.r - blink, originColor.g - blink, originColor.b - blink, originColor.a);
    }

    public bool isDark {
        set {
            if(!value) {
                sprite.color = originColor;
            }
            else {
                // Dark means 0.7 less on each RGB channel of the original colour.
                sprite.color = new Color(originColor.r - 0.7f, originColor.g - 0.7f, originColor.b - 0.7f, originColor.a);
            }
        }
    }

    public void SetSprite(string spriteName) {
        transform.FindChild("Camera/Anchor/PanelButton/Image Button/Background").GetComponent<UISprite>().spriteName = spriteName;
    }

    public bool IsIndicate {
        set {
            // Shows or hides the button by setting active on its message component and on its
            // Background object together.
            transform.FindChild("Camera/Anchor/PanelButton/Image Button").GetComponent<UIButtonMessage>().active = value;
            transform.FindChild("Camera/Anchor/PanelButton/Image Button/Background").active = value;
        }
    }
    public Vector3 position {
        get {
            // This is the button's local position under PanelButton, so get and set use the same
            // space.
            return transform.FindChild("Camera/Anchor/PanelButton/Image Button").transform.localPosition;
        }
        set {
            transform.FindChild("Camera/Anchor/PanelButton/Image Button").transform.localPosition = value;
        }
    }

    /// <summary>
    /// スケールの設定
    /// </summary>
    /// <param name="scale">スケール</param>
    public void SetScale(Vector3 scale) {
        transform.FindChild("Camera/Anchor/PanelButton/Image Button/Background").transform.localScale = scale;
    }
    /// <summary>
    /// ターゲットの設定
    /// </summary>
    /// <param name="targetName">ターゲットとなるオブジェクトの名前</param>
    public void SetTarget(string targetName) {
        UIButtonMessage buttonMessage = transform.FindChild("Camera/Anchor/PanelButton/Image Button").GetComponent<UIButtonMessage>();
        buttonMessage.target = GameObject.Find(targetName);
    }
    /// <summary>
    /// 関数名の設定
    /// </summary>
    /// <param name="functionName">ターゲットにある関数の名前</param>
    public void SetFunctionName(string functionName) {
        UIButtonMessage buttonMessage = transform.FindChild("Camera/Anchor/PanelButton/Image Button").GetComponent<UIButtonMessage>();
        buttonMessage.functionName = functionName;
    }
    public bool isPressAble {
        set {
            UIButtonMessage buttonMessage = transform.FindChild("Camera/Anchor/PanelButton/Image Button").GetComponent<UIButtonMessage>();
            buttonMessage.enabled = value;
            if(AutoDark) {
                // Darkens on disable and restores on enable, but only when AutoDark is set.
                isDark = !value;
            }
        }
    }
    public bool blinkFlg {
        get {
            return _blinkFlg;
        }
        set {
            _blinkFlg = value;
        }
    }
    public UIAnchor uiAnchor {
        get {
            if(_uiAnchor == null) {
                // The anchor is found once by its path and then cached.
                _uiAnchor = transform.FindChild("Camera/Anchor").GetComponent<UIAnchor>();
            }
            return _uiAnchor;
        }
    }
    public UIAnchor.Side anchorSide {
        set {
            // Changes the side of the screen that Camera/Anchor is pinned to, which moves the
            // whole button with it.
            uiAnchor.side = value;
        }
    }
}
