/*
 * Helper for an object with a direct child named Sprite: it sets that sprite's name, swaps its
 * atlas, and reads or writes its local scale.
 */
using UnityEngine;

public class CSpriteForPanel : MonoBehaviour
{
		public void SetSprite (string spriteName)
		{
				transform.FindChild ("Sprite").GetComponent<UISprite> ().spriteName = spriteName;
		}

		public void SetAtlas (string atlasName)
		{
				// The atlas is a prefab loaded from Resources by name, and the sprite takes that
				// prefab's UIAtlas component; nothing is cached between calls.
				GameObject atlas = (GameObject)Resources.Load (atlasName, typeof(GameObject));
				UIAtlas uiAtlas = atlas.GetComponent<UIAtlas> ();
		
				UISprite sprite = transform.FindChild ("Sprite").GetComponent<UISprite> ();
				sprite.atlas = uiAtlas;
		}

		public Vector3 localScale {
				get {
						return transform.FindChild ("Sprite").transform.localScale;
				}
				set {
						transform.FindChild ("Sprite").transform.localScale = value;
				}
		}
}
