/*
 * Each Generate call makes a new copy of the status board prefab.
 */
using UnityEngine;

public class CStatusBoardGenerator : MonoBehaviour {

    [SerializeField] GameObject prefStatusBoard;

    public GameObject Generate()
    {
        return (GameObject)Instantiate(prefStatusBoard);
    }
}
