/*
 * Instantiates the window board prefab and sets it as the CWindowBoardController's board. Calling
 * this while a board exists replaces the reference without destroying the old one.
 */
using UnityEngine;

public class CWindowBoardGenerator : MonoBehaviour {

	[SerializeField] GameObject prefWindowBoard;	//枠（子に Camera/Anchor/PanelWindowBoard）

	private CWindowBoardController _windowBoardController;
	private CWindowBoardController windowBoardController {
		get { return _windowBoardController ?? (_windowBoardController = GetComponent<CWindowBoardController>()); }
	}

	public GameObject Generate()
	{
		GameObject windowBoard = (GameObject)Instantiate(prefWindowBoard);
		windowBoardController.WindowBoard = windowBoard;
		return windowBoard;
	}
}
