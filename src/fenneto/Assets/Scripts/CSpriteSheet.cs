using UnityEngine;

// マテリアルのテクスチャをコマ送りする（timeScaleが0でも動く）
public class CSpriteSheet : MonoBehaviour {

	[SerializeField] float cellFrame = 8;	//1コマのフレーム数

	MyAnimation[] _myAnimation;
	byte nowAnimation;
	float frame;
	int divX = 1;		//シートの横のコマ数
	int divY = 1;		//シートの縦のコマ数

	/// <summary>
	/// Setting this replaces the array with empty slots, which Start skips. Fill the slots before
	/// calling Start.
	/// </summary>
	public int AnimationNum { set { _myAnimation = new MyAnimation[value]; } }

	public MyAnimation[] myAnimation { get { return _myAnimation; } }

	//今のマテリアルにシートを当て直す
	public void Start()
	{
		if(_myAnimation == null) return;
		divX = 1;
		divY = 1;
		foreach(MyAnimation anim in _myAnimation)
		{
			if(anim == null) continue;
			divX = Mathf.Max(divX, anim.animNumX);
			// Rows count from startY, so the sheet is as tall as the lowest row any animation
			// uses.
			divY = Mathf.Max(divY, anim.startY + anim.animNumY);
		}
		renderer.material.SetTextureScale("_MainTex", new Vector2(1f / divX, 1f / divY));
		SetCell();
	}

	public void SetAnimation(byte index)
	{
		// index is not checked, so it must be below AnimationNum.
		nowAnimation = index;
		frame = 0;
		Start();
	}

	void Update()
	{
		if(_myAnimation == null || _myAnimation[nowAnimation] == null) return;
		frame += 1 / _FPS.frameRate;
		SetCell();
	}

	void SetCell()
	{
		MyAnimation anim = _myAnimation[nowAnimation];
		if(anim == null) return;
		int cellNum = anim.animNumX * anim.animNumY;
		int cell = (int)(frame / cellFrame);
		cell = anim.repeatFlg ? cell % cellNum : Mathf.Min(cell, cellNum - 1);	//repeatFlgがtrueならループ
		// Cells fill a row of animNumX and then drop one row: startX 1, animNumX 4 and cell 5 give
		// x 2 and y startY + 1.
		int x = (anim.startX + cell) % anim.animNumX;
		int y = anim.startY + cell / anim.animNumX;
		// Texture v grows upward, so row 0 is the top: with divY 4 it gets offset 0.75.
		renderer.material.SetTextureOffset("_MainTex", new Vector2((float)x / divX, 1f - (float)(y + 1) / divY));
	}
}
