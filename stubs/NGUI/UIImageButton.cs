// Stand-in for NGUI's UIImageButton: shows the normal or disabled image on its target sprite and switches its collider on and off.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	private bool _isEnabled = true;

	public bool isEnabled {
		get { return collider ? collider.enabled : _isEnabled; }
		set {
			_isEnabled = value;
			if (collider) collider.enabled = value;
			if (target != null) target.spriteName = value ? normalSprite : disabledSprite;
		}
	}
}
