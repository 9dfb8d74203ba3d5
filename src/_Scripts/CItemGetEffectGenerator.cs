/*
 * Spawns effectNum sparkle copies at a position, all aimed at the on-screen item icon found by
 * name for the item index. Each copy gets its own index, 0 to 7, so they fan out in different
 * directions.
 */
using UnityEngine;

//menu
public class CItemGetEffectGenerator : MonoBehaviour {
	public const int effectNum = 8;	//生成するエフェクトド数
	[SerializeField]
	private GameObject[] itemGetEffect;//aタイプのitemのエフェクトのプレファブ

	//itemとカメラの座標変換と円の半径
	public void Generate(int itemIndex,Vector3 pos){
		GameObject item = null;
		switch (itemIndex) {
			case 0:
				item = GameObject.Find ("fish");
				break;//Find
			case 1:
				item = GameObject.Find ("chicken");
				break;//Find
			default:
				Debug.Log("error: itemGetEffectGenerator");
				break;
		}
        // Indices other than 0 and 1 log and return without spawning.
        if (item == null)
        {
            return;
        }
        // The icon's offset within its parent plus the parent's offset is doubled and read as a
        // screen point, e.g. (10, 5) + (100, 200) becomes screen (220, 410). The depth is the
        // prefab's z minus the camera's z.
        Vector3 targetPos = item.transform.localPosition + item.transform.parent.localPosition;
		targetPos = Camera.mainCamera.ScreenToWorldPoint (new Vector3 (targetPos.x * 2, targetPos.y * 2, itemGetEffect [itemIndex].transform.localPosition.z - Camera.mainCamera.transform.localPosition.z));
		for(int i = 0;i<effectNum;i++){
			GameObject genItemGetEffect = Instantiate (itemGetEffect[itemIndex],pos,itemGetEffect[itemIndex].transform.rotation) as GameObject;
			CItemGetEffect chi = genItemGetEffect.GetComponent<CItemGetEffect>();
			chi.targetPos = targetPos;
			chi.index = i;
		}
	}
}
