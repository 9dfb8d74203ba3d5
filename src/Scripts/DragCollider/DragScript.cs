/*
 * Base for touch-dragged objects. OnMouseDown starts a drag and calls beginDragging, which can
 * cancel it by clearing isDrag. Each OnMouseDrag then passes to the overridable Move the first
 * touch's position, turned into world space at depth screenPoint.z, plus offset. OnMouseUp ends
 * the drag, and down and drag events with no touch are ignored.
 */
using UnityEngine;

// ドラッグ操作の基底クラス
public abstract class DragScript : MonoBehaviour {

    protected enum STEP { IDLE, DRAG }

    protected bool isDrag;
    protected STEP step = STEP.IDLE;
    protected Vector3 screenPoint;      //掴んだ物のスクリーン座標
    protected Vector3 offset;           //掴んだ点と物の中心のずれ

    CPlayer _player;
    protected CPlayer player { get { return _player ?? (_player = GameObject.Find("player").GetComponent<CPlayer>()); } }

    public bool IsDrag
    {
        get{ return isDrag; }
        set{ isDrag = value; }
    }

    //掴んだ時の処理（掴めないならisDragを戻す）
    protected abstract void beginDragging();

    public virtual void Move(Vector3 pos)
    {
        transform.position = pos;
    }

    void OnMouseDown()
    {
        if(!enabled || Input.touchCount == 0) return;
        isDrag = true;
        step = STEP.DRAG;
        beginDragging();
    }

    void OnMouseDrag()
    {
        if(!isDrag || Input.touchCount == 0) return;
        Vector2 touch = Input.GetTouch(0).position;
        Move(Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y, screenPoint.z)) + offset);
    }

    public void OnMouseUp()
    {
        isDrag = false;
        step = STEP.IDLE;
    }
}
