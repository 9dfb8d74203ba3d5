/*
 * Instantiates the assigned tutorial prefab and returns the new copy to the caller.
 */
using UnityEngine;

public class CTutorialGenerator : MonoBehaviour {

    [SerializeField]
    private GameObject tutorial;
    public GameObject Generate(){
        GameObject goTutorial = (GameObject)Instantiate (tutorial);
        return goTutorial;
    }


}
