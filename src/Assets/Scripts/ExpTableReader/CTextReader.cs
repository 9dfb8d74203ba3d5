/*
 * LoadTextData loads each name in textFileName from Resources into the same slot of textList, and
 * a name that is not found leaves null there. LoadTable is left to subclasses.
 */
using UnityEngine;

// Resourcesのテキストを読み込んで表にする基底クラス
public abstract class CTextReader : MonoBehaviour
{
    [SerializeField] protected string[] textFileName;   //Resources内のファイル名

    protected TextAsset[] textList;

    protected void LoadTextData()
    {
        textList = new TextAsset[textFileName.Length];
        for(int i = 0; i < textFileName.Length; i++)
        {
            textList[i] = (TextAsset)Resources.Load(textFileName[i], typeof(TextAsset));
        }
    }

    protected abstract void LoadTable();
}
