/*
 * Links this draggable collider to a target object. Setting Target copies its scale and caches its
 * DragScript. Each Update, while this collider is dragged the target moves to the collider's
 * position; otherwise the collider snaps back to the target. After that, the target's drag state
 * is set to match this one.
 */
using UnityEngine;

[RequireComponent(typeof(DragScript))]
public class CDragCollider : MonoBehaviour {

    private DragScript _dragScript;
    protected DragScript targetDragScript;
    protected GameObject target;

    private DragScript dragScript { get { return _dragScript ?? (_dragScript = GetComponent<DragScript>()); } }
    public GameObject Target { set { 
        target = value;
        gameObject.transform.localScale = target.gameObject.transform.localScale;
        targetDragScript = target.GetComponent<DragScript>();
    } }

	void Update () {
        Run();
	}

    protected virtual void Run()
    {
        if (target == null)
        {
            Debug.Log("error : CDragCollider's member 'target' is null");
            return;
        }

        if (dragScript.IsDrag)
        {
            targetDragScript.Move(gameObject.transform.position);
        }
        else
        {
            gameObject.transform.position = target.transform.position;
        }

        if (targetDragScript != null)
        {
            targetDragScript.IsDrag = dragScript.IsDrag;
        }
    }
}
