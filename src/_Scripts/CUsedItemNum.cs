using UnityEngine;

//使ったアイテムの数：上に浮かびながら消える
public class CUsedItemNum : MonoBehaviour {

	private const float FloatSpeed = 1.0f;		//1フレームで上がる量
	private const float FadeFrame = 60;			//消えるまでのフレーム

	private float frame;
	private CNumberTexture _numberTexture;

	CNumberTexture numberTexture {
		get { return _numberTexture ?? (_numberTexture = GetComponent<CNumberTexture>()); }
	}

	void Update () {
		// frame adds 1/frameRate per update, so the alpha falls evenly to 0 and the object is
		// destroyed after FadeFrame × frameRate updates.
		frame += 1f / _FPS.frameRate;
		numberTexture.position = new Vector3(numberTexture.position.x, numberTexture.position.y + FloatSpeed, numberTexture.position.z);
		foreach (Transform child in transform.FindChild("Camera/Anchor/Panel")) {
			child.GetComponent<UISprite>().alpha = 1 - frame / FadeFrame;
		}

		if (frame >= FadeFrame) {
			Destroy(gameObject);
		}
	}
}
