/*
 * Shows "exp / needed exp" for the current level on the attached NGUI UILabel, rebuilt every frame
 * from CSaveData and the exp table.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class CExpLabel : MonoBehaviour
{
    private GameObject _expLabel;
    private UILabel _expUILabel;
    private CExpController _expController;
	
	void Start ()
    {
        expUILabel.text = "[000000]";
	}
	
	void Update ()
    {
            // The bracketed hex prefix is an NGUI color tag applied to the whole text; with exp 40
            // and an entry of 100, the label reads 40 / 100.
            expUILabel.text = "[000000]" + CSaveData.data.exp + " / " + expController.ExpTable[CSaveData.data.level];
    }


    #region private property

    private CExpController expController
    {
        get
        {
            return _expController??(_expController = GameObject.Find("GameController").GetComponent<CExpController>());
        }
    }

    private GameObject expLabel
    {
        get
        {
            if (_expLabel == null)
            {
                _expLabel = GameObject.Find("expLabel");
            }


            return _expLabel;
        }
    }

    private UILabel expUILabel
    {
        get { return _expUILabel??(_expUILabel=GetComponent<UILabel>()); }
    }
    #endregion
}
