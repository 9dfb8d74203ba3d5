/*
 * Controls a black overlay whose alpha and z position decide whether it hides what lies behind it
 * during the player's CEvolution sequence. Appear, FadeOut and FadeIn change alpha by maxAlpha
 * divided by evolution.blinkFrame[0] on each call, so calling them repeatedly ramps the fade.
 * Update writes alpha into the material color every frame. While showing, the overlay sits at z
 * -10 with stopFlg set; Disappear and a finished FadeIn move it back to z 10 and clear stopFlg.
 */
using UnityEngine;

public class CBlackBoardController : MonoBehaviour {
	
	CEvolution evolution;

	private float alpha;
	private const float maxAlpha = 0.75f; //最大の透明度

	private bool stopFlg; //変身が完了するまで次の処理が実行されないように

	// Use this for initialization
	void Start () {
		alpha = 0.0f;
		//別の背景を真っ黒に表示
		this.renderer.material.color = new Color(0,0,0,alpha);

		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 10);

		evolution = GameObject.Find ("player").GetComponent<CEvolution> ();

		stopFlg = false;
	}
	
	// Update is called once per frame
	void Update () {

			this.renderer.material.color = new Color(0,0,0,alpha);


	}

	//徐々に見えるようにする
	public void Appear(bool fadeInFlg) {

		if (fadeInFlg) {
			if (alpha <= maxAlpha) {
				// For example, with blinkFrame[0] at 30 each call adds 0.025, so alpha reaches
				// 0.75 after 30 calls.
				alpha += maxAlpha / evolution.blinkFrame [0];
				if (alpha > maxAlpha) {
					alpha = maxAlpha;
				}
			}
		} else {
			// Passing false jumps straight to maxAlpha.
			alpha = maxAlpha;
		}

		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, -10);

		stopFlg = true;
	}

	public void FadeOut() {

		if (alpha < 1f) {
			// Uses the same step as Appear but climbs past maxAlpha up to fully opaque 1.
			alpha += maxAlpha / evolution.blinkFrame [0];
			if (alpha > 1f) {
				alpha = 1f;
			}
		}
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, -10);

		stopFlg = true;
	}

	public void Disappear() {
		alpha = 0.0f;
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 10);
		stopFlg = false;
	}

	public void FadeIn() {

		if (alpha > 0) {
			
			alpha -= maxAlpha / evolution.blinkFrame[0];

			if (alpha <= 0) {
				alpha = 0;
				stopFlg = false;
				this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 10);
			}
			
		}
	}

	//--------------------------------------
	//
	//　プロパティ --------------------------
	//
	//--------------------------------------

	public bool StopFlg {
		get { return stopFlg; }
		set { stopFlg = value; }
	}
}
