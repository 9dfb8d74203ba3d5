/*
 * Shows the percentage of cats obtained as a number texture, but only once progress has reached
 * afterEnding. Reload counts the first 19 catGetFlg entries and replaces any earlier texture with
 * a new one. It then shifts the texture's x by digit count and anchors it to the bottom. Start
 * calls Reload once, and Reload is public for later refreshes.
 */
using UnityEngine;

public class CCompleteRateDisplay : MonoBehaviour {

    private CPanelGenerator _panelGenerator;
    private CNumberTextureGenerator _numberTextureGenerator;
    private GameObject numberTexture;
    private CProgressController _progressController;
    private int catNum;//獲得した猫の数
    private int completeRate;

    private CPanelGenerator panelGenerator { get { return _panelGenerator ?? (_panelGenerator = GameObject.Find("GameController").GetComponent<CPanelGenerator>()); } }
    private CNumberTextureGenerator numberTextureGenerator { get { return _numberTextureGenerator ?? (_numberTextureGenerator = GameObject.Find("GameController").GetComponent<CNumberTextureGenerator>()); } }
    public GameObject NumberTexture { get { if (!numberTexture) { Debug.Log("error:CCompleteRateDisplay NumberTexture"); } return numberTexture;} }
    private CProgressController progressController { get { return _progressController ?? (_progressController = GameObject.Find("GameController").GetComponent<CProgressController>()); } }

	// Use this for initialization
	void Start () {
        Reload();
	}

    void CalcCompleteRate()
    {
        catNum = 0;
        for (int i = 0; i < 19; i++)
        {
            if (CSaveData.data.catGetFlg[i])
            {
                catNum++;
            }
        }

        // The result is truncated: 7 of 19 gives 36.84 and is stored as 36, while 19 of 19 gives
        // 100.
        completeRate = (int)((float)catNum / 19 * 100);
    }

    public void Reload()
    {
        // Below afterEnding nothing is created, and reading NumberTexture then logs an error.
        if (progressController.nowState >= progress.afterEnding)
        {
            CalcCompleteRate();
            //一度削除
            if (numberTexture)
            {
                Destroy(numberTexture);
            }

            //再生成
            int digit = CMath.ReturnDigit(completeRate);
            numberTexture = numberTextureGenerator.Generate(completeRate, 0, new Vector2(10, 16));

            //現在の桁数により表示位置を変える
            switch (digit)
            {
                case 1:
                    numberTexture.GetComponent<CNumberTexture>().position = new Vector3(130, 100, 0);
                    break;
                case 2:
                    numberTexture.GetComponent<CNumberTexture>().position = new Vector3(120, 100, 0);
                    break;
                case 3:
                    numberTexture.GetComponent<CNumberTexture>().position = new Vector3(110, 100, 0);
                    break;
                default:
                    Debug.Log("error: CCompleteRateDisplay");
                    break;
            }
            numberTexture.GetComponent<CNumberTexture>().anchorSide = UIAnchor.Side.Bottom;
        }
    }
}
