/*
 * Animates a UISprite by naming frames with two digits, the animation index and then the frame
 * index, such as "10" or "11". Each time frame reaches AnimationFrame, the frame index advances.
 * AddAnimationindex steps to the next animation, which appears at the following tick.
 */
using UnityEngine;

//FinishBoardのcatAnimation
public class CNGUIAnimation : MonoBehaviour {
	private const int comaNum = 2;//コマ数
	private const int animationNum = 4;//アニメーション数
	//catIndexが-1ではない時は使わなくなる
	private const float AnimationFrame = 10;//アニメーションが動くフレーム数
	private int animationIndex;//アニメーションのインデックス
	private int comaIndex;//コマのインデックス
	private float frame;//アニメーションのフレーム数
	//キャッシュ
	private UISprite _uiSprite;
	public int catIndex = -1;
	// Use this for initialization
	void Start () {
		animationIndex = 0;
		comaIndex = 0;
		frame = 0;
		// With the default catIndex of -1, the first sprite name is left as the prefab set it.
		if(catIndex != -1){
			uiSprite.spriteName = animationIndex.ToString () + comaIndex.ToString ();
		}
	}
	
	// Update is called once per frame
	//Spriteのインデックスを変更していくだけ
	void Update () {
		frame += 1 / _FPS.frameRate;
		if (frame >= AnimationFrame) {
			frame = 0;
			// Animation 3 toggles between "30" and "00"; any other current name goes to "30".
			if(animationIndex == 3){
				if(uiSprite.spriteName == "30"){
					uiSprite.spriteName = "00";
				}else if (uiSprite.spriteName == "00"){
					uiSprite.spriteName = "30";
				}else{
					uiSprite.spriteName = "30";
				}
			}else{
				// Frames cycle 0, 1, 0; e.g. animation 2 on frame 1 goes to "20".
				comaIndex++;
				if(comaIndex >= comaNum){
					comaIndex = 0;
				}
				uiSprite.spriteName = animationIndex.ToString() + comaIndex.ToString() ;
			}
		}
	}
	//アニメーションが次へ動くためのメソッド
	public void AddAnimationindex(){
		comaIndex = 0;
		animationIndex++;
		if(animationIndex >= animationNum){
			animationIndex = 0;
		}
	}
	//getter
	private UISprite uiSprite{
		get{
			return _uiSprite ?? (_uiSprite = GetComponent<UISprite>());
		}
	}
}
