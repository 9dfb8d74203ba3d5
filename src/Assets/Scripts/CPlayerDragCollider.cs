/*
 * Drag collider for the player. Update runs the base class Run each frame, and the Target setter
 * stores the target, enlarges this collider to 30 by 30 in x and y, and caches the target's
 * DragScript. Because the setter hides the base property with new, it applies only when called
 * through a CPlayerDragCollider reference.
 */
using UnityEngine;

public class CPlayerDragCollider : CDragCollider {

	CProgressController _progressController;

	DragScript _playerDragScript;

	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
		Run ();
	}

	private CProgressController progressController
	{
		get{ return _progressController ?? (_progressController = GameObject.Find ("GameController").GetComponent<CProgressController> ()); }
	}

	public new GameObject Target
	{
		set{
			target = value;
			// The z scale is kept unchanged.
			gameObject.transform.localScale = new Vector3(30, 30, gameObject.transform.localScale.z);

			targetDragScript = target.GetComponent<DragScript>();
		}
	}

	private DragScript playerDragScript
	{
		get{ return _playerDragScript ?? (_playerDragScript = GameObject.Find ("player").GetComponent<DragScript>()); }
	}
}
