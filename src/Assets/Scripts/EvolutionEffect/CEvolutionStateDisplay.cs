/*
 * Shows the player's level as a number texture plus a level label prefab under a given parent. The
 * number object is kept in a static field, so the static Destroy removes the most recently
 * generated one, whichever instance created it.
 */
using UnityEngine;

public class CEvolutionStateDisplay : MonoBehaviour
{
    [SerializeField]
    private GameObject prefLevel;

    private static CNumberTextureGenerator _numberTextureGenerator = null;
    private static GameObject evolutionStateDisplay;


    public void Generate(Transform parent)
    {
        evolutionStateDisplay = numberTextureGenerator.Generate(CSaveData.data.level, 2, new Vector2(30.0f, 30.0f), parent, new Vector3(60.0f, -120.0f, -10.0f));
        // Only the number object is remembered; the label created below is not removed by Destroy.
        evolutionStateDisplay.GetComponent<CNumberTexture>().anchorSide = UIAnchor.Side.Bottom;

        GameObject levelObj = (GameObject)Instantiate(prefLevel);
        levelObj.transform.parent = parent;
        levelObj.transform.localScale = new Vector3(100.0f, 40.0f, 1.0f);
        levelObj.transform.localPosition = new Vector3(-10.0f, -120.0f, -60.0f);
    }

    public static void Destroy()
    {
        if (evolutionStateDisplay)
        {
            Object.Destroy(evolutionStateDisplay);
        }
    }


    #region private property

    private static CNumberTextureGenerator numberTextureGenerator
    {
        get { return _numberTextureGenerator != null ? _numberTextureGenerator : (_numberTextureGenerator = GameObject.Find("GameController").GetComponent<CNumberTextureGenerator>()); }
    }

    #endregion
}
