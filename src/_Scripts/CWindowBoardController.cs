/*
 * Holds the current window board. Reading WindowBoard when it is missing or destroyed makes
 * CWindowBoardGenerator build one, and the generator stores it back through the setter before the
 * getter returns it.
 */
using UnityEngine;

public class CWindowBoardController : MonoBehaviour {

	private GameObject windowBoard;

	private CWindowBoardGenerator _windowBoardGenerator;
	private CWindowBoardGenerator windowBoardGenerator {
		get { return _windowBoardGenerator ?? (_windowBoardGenerator = GetComponent<CWindowBoardGenerator>()); }
	}

	//今のウィンドボード（なければ作る）
	public GameObject WindowBoard {
		get {
			if (!windowBoard) {
				windowBoardGenerator.Generate();
			}
			return windowBoard;
		}
		set { windowBoard = value; }
	}

	public void Destroy()
	{
		Destroy(windowBoard);
	}
}
