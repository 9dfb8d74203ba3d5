using UnityEngine;

public class CBlink : MonoBehaviour {


	private const byte WholeFrame = 120; //九太の目が光る時間
	private const byte FlashFrame = 10; //１フレームで何回まばたきするか
	private float wholeFrame; //全体のフレームを記録

	public bool DestroyFlg = true;
	
	// Update is called once per frame
	void Update () {

		wholeFrame += 1f / _FPS.frameRate;

		int flash = (int)(wholeFrame / FlashFrame); //小数点は切捨て  10 / FlashFrameで点滅速度を調整

		//正の整数　偶数は表示
		//奇数は非表示
		if (flash %  2 == 0) {
			renderer.enabled = true;
		} else {
			renderer.enabled = false;
		}
		
		//destroyFlgがtrueだったら破棄する
		if (DestroyFlg && wholeFrame >= WholeFrame) {
			renderer.enabled = true;
			// Removes only this component and leaves the renderer enabled; with DestroyFlg false
			// the blinking never stops.
			Destroy(this);
		}
	}


}
