/*
 * Gives access to a number sprite's inner panel at Camera/Anchor/Panel, cached on first use, so
 * position moves the digits within the root. anchorSide sets the UIAnchor side on Camera/Anchor
 * each time it is written.
 */
using UnityEngine;

//NumberTexture
public class CNumberTexture : MonoBehaviour {
	private Transform _panel;
	Transform panel{
		get{
			if(_panel == null){
				_panel = transform.FindChild("Camera/Anchor/Panel");
			}
			return _panel;
		}
	}

	//位置変更
	public Vector3 position{
		get{
			return panel.gameObject.transform.localPosition;
		}
		set{
			panel.gameObject.transform.localPosition = value;
		}
	}

	//LeftTop基準の値にしたいならUIAnchor.Side.TopLeft
	public UIAnchor.Side anchorSide {
		set{
			transform.FindChild("Camera/Anchor").GetComponent<UIAnchor>().side = value;
		}
	}
}
