/*
 * Creates drop generators from a prefab at a given position and configures them for a fish type.
 * Both overloads set the drop count and the first-drop probability table. One overload also fixes
 * the drop kind; the other supplies the table for later drops instead. fishType selects the table
 * row by index.
 */
using UnityEngine;

public partial class CDropGeneratorGenerator : MonoBehaviour {
    [SerializeField]
    GameObject dropGeneratorPrefab;

    /// <summary>
    /// ドロップの種類が帰られる場合(餌だれ)
    /// </summary>
    public GameObject GenerateDropGenerator(Vector3 pos, int dropNum,int dropKind, int fishType)
    {
        GameObject returnValue;
        returnValue = (GameObject)Instantiate(dropGeneratorPrefab, pos, Quaternion.identity);
        CDropGenerator generator = returnValue.GetComponent<CDropGenerator>();
        generator.DropNum = dropNum;
        generator.SetDropProbability(getDropProbabilityTable(fishType));
        generator.Kind = dropKind;

        return returnValue;
    }

    /// <summary>
    /// 渡された種類のものが生成できる場合
    /// </summary>
    public GameObject GenerateDropGenerator(Vector3 pos, int dropNum, int fishType)
    {
        GameObject returnValue;
        returnValue = (GameObject)Instantiate(dropGeneratorPrefab, pos, Quaternion.identity);
        CDropGenerator generator = returnValue.GetComponent<CDropGenerator>();
        generator.DropNum = dropNum;
        generator.SetDropProbability(getDropProbabilityTable(fishType));
        generator.SetDropProbability2(getDropProbabilityTable2(fishType));

        return returnValue;
    }

    /// <summary>
    /// fishType must be 0 to 2. The first row has seven entries and the others six.
    /// </summary>
    int[] getDropProbabilityTable(int fishType)
    {
        int[][] table = new int[][]{
            new int[]{0, 0, 0, 0, 0, 0, 1000},//田じろー
            new int[]{0, 0, 0, 1000, 0, 0},//サバんな
            new int[]{0, 0, 0, 0, 1000, 0},//女の子
        };

        return table[fishType];
    }


    /// <summary>
    /// Holds the same rows as getDropProbabilityTable, so first and later drops use equal odds.
    /// </summary>
    int[] getDropProbabilityTable2(int fishType)
    {
        int[][] table = new int[][]{
            new int[]{0, 0, 0, 0, 0, 0, 1000},//田じろー
            new int[]{0, 0, 0, 1000, 0, 0},//サバんな
            new int[]{0, 0, 0, 0, 1000, 0},//女の子
        };

        return table[fishType];
    }
}
