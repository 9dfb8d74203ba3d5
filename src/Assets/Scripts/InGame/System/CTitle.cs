/*
 * Grows the title from zero to its starting scale over 60 Update calls, reaching half size after
 * 30. It then sets CCameraController.titleScaleUpFlg once and stops changing.
 */
using UnityEngine;

//タイトルを拡大し、終わったらカメラに知らせる
public class CTitle : MonoBehaviour {

	private const float ScaleUpFrame = 60.0f;

	private Vector3 defaultScale;
	private float frame;

	void Start () {
		defaultScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}

	void Update () {
		if (frame >= ScaleUpFrame) {
			return;
		}
		frame += 1 / _FPS.frameRate;
		transform.localScale = defaultScale * Mathf.Min (frame / ScaleUpFrame, 1.0f);
		if (frame >= ScaleUpFrame) {
			CCameraController.titleScaleUpFlg = true;
		}
	}
}
