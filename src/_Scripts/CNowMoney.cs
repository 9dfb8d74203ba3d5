/*
 * Shows the fever mode coin count as number sprites under Camera/Anchor/Panel. Start reads the
 * count from CFeverModeController, and Update compares it every frame. On a change, Reload
 * destroys the old digit objects and asks CNumberTextureGenerator for a new set. NumberTexture
 * therefore returns a different array after each change.
 */
using UnityEngine;

//FeverModeのコイン表示
public class CNowMoney : MonoBehaviour {
	private int nowmoney;//現在コインを何枚持っているか
	//キャッシュ
	private CPanelGenerator _panelGenerator;
	private CNumberTextureGenerator _numberTextureGenerator;
	private GameObject[] numberTexture;
	private CFeverModeController _feverModeController;

	// Use this for initialization
	void Start () {
		nowmoney = feverModeController.getCoinNum;
		Reload ();
	}
	
	// Update is called once per frame
	void Update () {
		if(nowmoney != feverModeController.getCoinNum){
			nowmoney = feverModeController.getCoinNum;
			Reload();
		}
	}

//Reload: 最初:Start()から、2回目:Update()から 
//NumberSpriteの再生成(CNumberTextureGenerator:生成クラス)
	void Reload(){
		if(numberTexture != null){
			for(int i = 0;i < numberTexture.Length;i++){
				// Skips entries that are null or already destroyed.
				if(numberTexture[i])
				Destroy (numberTexture[i]);
			}
		}

		numberTexture = numberTextureGenerator.Generate(nowmoney, 2,new Vector2(20.0f,16.0f), transform.FindChild("Camera/Anchor/Panel"),new Vector3(0.0f,0.0f,0.0f),true);
	}

	/// <summary>
	/// Removes the whole display along with this component.
	/// </summary>
	public void Destroy(){
		Destroy (gameObject);
		Destroy (this);
	}

	//getter
	private CPanelGenerator panelGenerator{
		get{
			return _panelGenerator ?? (_panelGenerator = GameObject.Find ("GameController").GetComponent<CPanelGenerator> ());
		}
	}

	private CNumberTextureGenerator numberTextureGenerator{
		get{
			return _numberTextureGenerator ?? (_numberTextureGenerator = GameObject.Find ("GameController").GetComponent<CNumberTextureGenerator> ());
		}
	}

	private CFeverModeController feverModeController{
		get{
			return _feverModeController ?? (_feverModeController = GameObject.Find ("GameController").GetComponent<CFeverModeController> ());
		}
	}

	//Getter
	public GameObject[] NumberTexture{
		get{
			return numberTexture;
		}
	}
}
