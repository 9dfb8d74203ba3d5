/*
 * Starts a touch drag on this collider unless the first touch lands at or above mainNail's local
 * y; in that case dragging is cancelled and the step returns to IDLE. An accepted drag resets the
 * player's combo count and makes any boss tagged "boss" damageable. It then stores the offset
 * between this object and the touch point in world space.
 */
using UnityEngine;

public class CDragColliderDragScript : DragScript {

    private GameObject _mainNail;
    const int power = 1000;

    private GameObject mainNail { 
    get {
        if (!_mainNail)
        {
            _mainNail = GameObject.Find("mainNail");
        }
        return _mainNail;
    } }

    protected override void beginDragging()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        
        //ドラッグ始まった位置
        float x=0, y=0;
        Touch touch = Input.GetTouch(0);
        x = touch.position.x;
        y = touch.position.y;
        Vector3 v3 = Camera.main.ScreenToWorldPoint(new Vector3(x, y, screenPoint.z));

        //掴んだ点がアンカーより上なら掴めないように
        if (v3.y >= mainNail.transform.localPosition.y)
        {
            this.isDrag = false;
            this.step = STEP.IDLE;
            return;
        }


        //プレイヤーがいたら
        if (player != null)
        {
            player.ResetComboCount();
        }

        //ボスがいるなら
        GameObject boss = GameObject.FindWithTag("boss");
        if (boss != null)
        {
            boss.GetComponent<CBoss>().DamageAbleFlg = true;
        }

        offset = transform.position - v3;
    }
}
