/*
 * Reads the experience table from text loaded by CTextReader and stores it in the CExpController
 * on the same GameObject. Exactly one text asset is expected; otherwise it logs and leaves the
 * table unset.
 */
using UnityEngine;

public class CExpTableReader : CTextReader
{
	// Use this for initialization
	void Start ()
    {
        LoadTextData();
        LoadTable();
	}

    protected override void LoadTable()
    {
        if (textList.Length != 1)
        {
            Debug.Log(" ERROR : CExpTableReader");
            return;
        }

        for (int i = 0; i < textList.Length; ++i)    //textlist.Length == 1
        {
            // Empty entries are dropped, so every remaining line counts and arrayNum equals
            // textLines.Length.
            string[] textLines = textList[i].text.Split(new char[] { '\n', '\u0001' }, System.StringSplitOptions.RemoveEmptyEntries);


            int arrayNum = 0;

            for (int j = 0; j < textLines.Length; ++j)
            {
                if (textLines[j] != string.Empty)
                {
                    ++arrayNum;
                }
            }


            int[] expTable = new int[arrayNum];

            for (int j = 0; j < expTable.Length; ++j)
            {
                string[] eachCell = textLines[j].Split(',', '\u0001');
                
                // Only the first comma-separated cell is read, so a line "120,x" gives 120; a
                // non-numeric cell makes int.Parse throw.
                expTable[j] = int.Parse(eachCell[0]);
            }


            CExpController expController = GetComponent<CExpController>();
            expController.allocExpTable(expTable.Length);
            expController.ExpTable = expTable;
        }
    }
}
