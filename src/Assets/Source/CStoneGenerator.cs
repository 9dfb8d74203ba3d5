/*
 * Drops a stone at a random x between the screen edges, at the top edge, in the player's depth
 * plane, with the prefab's rotation.
 */
using UnityEngine;

//フィーバー中に石を落とす
public class CStoneGenerator : MonoBehaviour {

	[SerializeField] GameObject prefStone;		//石（タグ stone, CStone）

	public void Generate()
	{
		float z = GameObject.Find("player").transform.position.z;
		Vector3 pos = new Vector3(Random.Range(CScreen.GetWorldLeftEdge(z), CScreen.GetWorldRightEdge(z)), CScreen.GetWorldTopEdge(z), z);
		Instantiate(prefStone, pos, prefStone.transform.rotation);
	}
}
