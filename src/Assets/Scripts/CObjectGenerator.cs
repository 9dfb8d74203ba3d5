/*
 * Base spawner for one serialized prefab, created as-is or at a given position keeping the
 * prefab's rotation.
 */
using UnityEngine;

public class CObjectGenerator : MonoBehaviour {

	[SerializeField]
	protected GameObject prefObject;		//生成する魚のプレハブ

	public virtual GameObject Generate()
	{
		Debug.Log("base Generate");
		return (GameObject)Instantiate(prefObject);
	}

	public virtual GameObject Generate(Vector3 pos)
	{
		return (GameObject)Instantiate(prefObject,pos,prefObject.transform.rotation);
	}
}
