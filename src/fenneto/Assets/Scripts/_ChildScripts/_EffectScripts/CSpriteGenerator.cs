/*
 * Instantiates the prefSprite prefab at the prefab's own position and rotation. It gives the
 * nested sprite at Camera/Anchor/Panel/Sprite the UIAtlas of a prefab loaded from Resources, then
 * returns the new root object.
 */
using UnityEngine;

public class CSpriteGenerator : MonoBehaviour
{
		[SerializeField]
		private GameObject prefSprite;

		public GameObject Generate (string atlasName)
		{
			GameObject sprite = (GameObject)Instantiate (prefSprite, prefSprite.transform.position, prefSprite.transform.rotation);
				GameObject atlas = (GameObject)Resources.Load (atlasName, typeof(GameObject));
				UIAtlas uiAtlas = atlas.GetComponent<UIAtlas> ();

				UISprite uiSprite = sprite.transform.FindChild ("Camera/Anchor/Panel/Sprite").GetComponent<UISprite> ();
				uiSprite.atlas = uiAtlas;

				return sprite;
		}
}
