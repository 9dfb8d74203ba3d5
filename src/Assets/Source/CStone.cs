/*
 * Moves down 0.5 units each FixedUpdate and destroys its object once CScreen reports it past the
 * bottom edge.
 */
using UnityEngine;

public class CStone : MonoBehaviour {

	private const float FallSpeed = 0.5f;		//落ちる速さ

	void FixedUpdate () {
		transform.position = new Vector3(transform.position.x, transform.position.y - FallSpeed, transform.position.z);

		//画面の下に出たら消す
		if (CScreen.CheckScreenOut(gameObject, true)[(int)Direction.down]) {
			Destroy();
		}
	}

	void Destroy ()
	{
		Destroy(gameObject);
	}
}
