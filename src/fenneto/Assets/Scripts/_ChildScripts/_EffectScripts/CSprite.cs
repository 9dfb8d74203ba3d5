/*
 * Helper for a prefab whose sprite sits at the child path Camera/Anchor/Panel/Sprite. It sets that
 * nested UISprite's name, position and scale, and the side of the UIAnchor at Camera/Anchor.
 */
using UnityEngine;

public class CSprite : MonoBehaviour
{
		private UIAnchor _uiAnchor;

		public void SetSprite (string spriteName)
		{
				// The child is searched again on every call, so a renamed or moved child makes
				// FindChild return null and the call throws.
				transform.FindChild ("Camera/Anchor/Panel/Sprite").GetComponent<UISprite> ().spriteName = spriteName;
		}

		public Vector3 position {
				get {
			return transform.FindChild ("Camera/Anchor/Panel/Sprite").transform.localPosition;
				}
				set {
			transform.FindChild ("Camera/Anchor/Panel/Sprite").transform.localPosition = value;
				}
		}

		public void SetScale (Vector3 scale)
		{
			transform.FindChild ("Camera/Anchor/Panel/Sprite").transform.localScale = scale;
		}

		public UIAnchor uiAnchor {
				get {
						// The anchor is looked up once and cached, and later reads reuse the
						// stored component.
						return _uiAnchor ?? (_uiAnchor = transform.FindChild ("Camera/Anchor").GetComponent<UIAnchor> ());
				}
		}

		public UIAnchor.Side anchorSide {
				// Write-only; the new side goes straight to the cached UIAnchor.
				set {
						uiAnchor.side = value;
				}
		}
}
