/*
 * Clones the item sprite prefab at the origin and moves its inner sprite, not the root, to the
 * given local position; the clone root is returned.
 */
using UnityEngine;

//GameController
public class CItemSpriteGenerator : MonoBehaviour {
	[SerializeField]
	private GameObject prefItemSprite;
	//１つ生成するだけなので生成するアイテムを指定していないが、指定したい時は引数にindexを追加する

	public GameObject Generate(Vector3 pos){
		GameObject genItemSprite = Instantiate (prefItemSprite,new Vector3(0.0f,0.0f,0.0f),prefItemSprite.transform.rotation) as GameObject;
		Transform body =  genItemSprite.transform.Find("Camera/Anchor/Panel/Sprite");
		body.gameObject.transform.localPosition =  pos;
		return genItemSprite;
	}
}
