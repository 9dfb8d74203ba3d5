/*
 * Instantiates one of two label prefabs at the prefab's own position and rotation and returns the
 * clone. CMessageBoardGenerator uses GenerateLabelOnly and then reads CLabel2 from the result.
 */
using UnityEngine;

//GameControllerにつける
public class CLabelGenerator : MonoBehaviour {
	[SerializeField]
	private GameObject prefLabelWithRoot;//ラベルの根本用オブジェクト
	[SerializeField]
	private GameObject prefLabelOnly;//ラベルのみ

	//ラベル（根本付き）作成メソッド
	public GameObject Generate(){
		GameObject genLabelWithRoot = Instantiate (prefLabelWithRoot,prefLabelWithRoot.transform.position,prefLabelWithRoot.transform.rotation) as GameObject;
		return genLabelWithRoot;
	}

	//ラベルのみ作成メソッド
	public GameObject GenerateLabelOnly(){
		GameObject genLabelOnly = Instantiate (prefLabelOnly,prefLabelOnly.transform.position,prefLabelOnly.transform.rotation) as GameObject;
		return genLabelOnly;
	}
}
