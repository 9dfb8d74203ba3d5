/*
 * Holds serialized item prefabs and can remove its own game object.
 */
using UnityEngine;

public class CManuBoard : MonoBehaviour {
    [SerializeField]
    GameObject[] ItemPrefab;
    

	void Create () {
     
	}
	
	void Destroy () {
        Destroy(gameObject);
	}
}
