/*
 * Drives the material color from two counters, each changing by 1/60 per Update, so over 60 calls.
 * StartFadeInFlg raises alpha from 0 to 1, and StartBlackFlg lowers brightness from 1 to 0. At the
 * end of each, the start flag clears and the finish flag is set for callers to poll.
 */
using UnityEngine;

public class CWhiteBoard : MonoBehaviour {

	private const float FadeFrame = 60;		//フェードにかかるフレーム

	private float alpha;
	private float brightness = 1;			//1で白、0で黒

	public bool StartFadeInFlg;				//白くなり始める
	public bool FinishFadeInFlg;			//白くなりきった
	public bool StartBlackFlg;				//黒くなり始める
	public bool FinishBlackFlg;				//黒くなりきった

	//エンディング中はtimeScaleが0なのでフレームで数える
	void Update () {
		if (StartFadeInFlg) {
			alpha += 1f / _FPS.frameRate / FadeFrame;
			if (alpha >= 1) {
				alpha = 1;
				StartFadeInFlg = false;
				FinishFadeInFlg = true;
			}
		}

		if (StartBlackFlg) {
			brightness -= 1f / _FPS.frameRate / FadeFrame;
			if (brightness <= 0) {
				brightness = 0;
				StartBlackFlg = false;
				FinishBlackFlg = true;
			}
		}

		// Written every Update, so Appear, Init and DisAppear show on the next one.
		this.renderer.material.color = new Color(brightness, brightness, brightness, alpha);
	}

	//すぐに真っ白にする
	public void Appear() {
		alpha = 1;
		brightness = 1;
	}

	public void Init() {
		StartFadeInFlg = false;
		FinishFadeInFlg = false;
		StartBlackFlg = false;
		FinishBlackFlg = false;
		alpha = 0;
		brightness = 1;
	}

	public void DisAppear() {
		alpha = 0;
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 10);
	}
}
