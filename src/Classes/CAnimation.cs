/*
 * Update calls RunAnimation every frame after StartAnimation, until a subclass sets finishFlg. A
 * static count of running instances backs isAnimationRunning. It rises on a fresh start but not on
 * a restart, and falls once on finish or on destroy while running.
 */
using UnityEngine;

// 開始から終了まで毎フレーム動かすアニメーションの基底クラス
public abstract class CAnimation : MonoBehaviour {

	static int runningNum;		//動いているアニメーションの数
	public static bool isAnimationRunning { get { return runningNum > 0; } }

	protected bool finishFlg;
	bool runFlg;

	public bool isFinish { get { return finishFlg; } }

	public void StartAnimation()
	{
		if(runFlg) Init();		//動いている途中なら最初に戻す
		else runningNum++;
		runFlg = true;
		finishFlg = false;
		StartMethod();
	}

	void Update()
	{
		if(!runFlg) return;
		if(!finishFlg) RunAnimation();
		if(finishFlg) Stop();
	}

	void OnDestroy()
	{
		if(runFlg) Stop();
	}

	void Stop()
	{
		runFlg = false;
		runningNum--;
	}

	protected abstract void StartMethod();
	protected abstract void RunAnimation();
	protected abstract void Init();
}
