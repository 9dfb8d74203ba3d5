/*
 * Instantiates one of the serialized cross prefabs by index and returns the copy.
 */
using UnityEngine;

public class CCrossGenerator : MonoBehaviour {

    [SerializeField]
    GameObject[] prefCross;

	public GameObject generate (int index) {
        return (GameObject)Instantiate(prefCross[index]);
	}
}
