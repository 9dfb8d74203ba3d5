/*
 * Slides the object 320 units to the right of where it was when started, advancing
 * 20/_FPS.frameRate per run. It then snaps the object to exactly 320 right of the start and sets
 * finishFlg. Init puts the object back at the start position.
 */
using UnityEngine;

public class CShopStartAnimation : CAnimation
{
		private Vector3 startPos;
		private float x;
		private float moveSpeed;

		private const float MoveX = 320;
		private const float MoveSpeed = 20; 

		protected override void StartMethod ()
		{
				startPos = transform.localPosition;
				x = 0;
		}


		protected override void RunAnimation ()
		{
				// x tracks the distance already moved; the last step may pass 320, and the snap
				// below puts the object on the exact end point.
				if (x <= MoveX) {

			moveSpeed = MoveSpeed / _FPS.frameRate;
						x += moveSpeed;
				} else {
						transform.localPosition = new Vector3 (startPos.x + MoveX, transform.localPosition.y, transform.localPosition.z);
						finishFlg = true;
						return;
				}

		transform.localPosition = new Vector3 (transform.localPosition.x + moveSpeed, transform.localPosition.y, transform.localPosition.z);
		}

		protected override void Init ()
		{
		transform.localPosition = startPos;
		x = 0;
		}
}
