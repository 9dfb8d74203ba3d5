/*
 * Slides the object's local y toward 20 by 5 on each RunAnimation call, then sets finishFlg
 * inherited from CAnimation. The direction sign is worked out again on every step. When the sign
 * flips after an overshoot, or y lands exactly on 20, y is snapped to 20. Init puts the object
 * back at the position StartMethod recorded.
 */
using UnityEngine;

public class CSelectedShopAnimation : CAnimation {

	private const float MoveY = 20;
	private const float MoveSpeed = 5;

	private Vector3 startPos;

	private float direction;
	private float oldDirection;

	/* ===================================================== */
	protected override void StartMethod() {
		startPos= transform.localPosition;
		direction = transform.localPosition.y - MoveY;
		// Starting already at 20 leaves nothing to do, so the animation finishes at once.
		if (direction == 0f) { finishFlg = true; return; }
		direction /= Mathf.Abs(direction);
		oldDirection = direction;
	}

	/* ===================================================== */
	protected override void RunAnimation() {
		// Example from y 32: the steps give 27, 22 and 17. On the next call the sign turns
		// negative and y steps back to 22, and the flip then snaps y to 20.
		direction = transform.localPosition.y - MoveY;
		if (direction == 0f)  { finishFlg = true; return; }
		direction /= Mathf.Abs(direction);
		transform.localPosition = new Vector3(transform.localPosition.x,
		                                      transform.localPosition.y - direction * MoveSpeed,
		                                      transform.localPosition.z);
		if (direction != oldDirection || transform.localPosition.y ==  MoveY) {
			finishFlg = true;
			transform.localPosition = new Vector3(transform.localPosition.x, MoveY, transform.localPosition.z);
		}
		oldDirection = direction;
	}

	/* ===================================================== */
	protected override void Init() {
		transform.localPosition = startPos;
		direction = transform.localPosition.y - MoveY;
		if (direction == 0f) return;
		direction /= Mathf.Abs(direction);
		oldDirection = direction;
	}

}
