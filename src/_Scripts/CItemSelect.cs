using UnityEngine;

//GameController
public class CItemSelect : MonoBehaviour {
}
