/*
 * Instantiates the serialized restart button prefab and returns the new copy.
 */
using UnityEngine;

public class CRestartButtonGenerator : MonoBehaviour
{
	//リスタートボタンプレハブ
	[SerializeField] private GameObject prefRestartButton;
	
	public GameObject generate()
	{
		return ( GameObject )Instantiate( prefRestartButton );
	}
}
