/*
 * StartEffect spawns the effect. isFinish returns true exactly once, on the first check after that
 * effect stops existing, and false at every other time.
 */
using UnityEngine;

public class CEffectController : MonoBehaviour {

    [SerializeField]
    protected GameObject prefEffect;
    private GameObject effect;
    private bool startFlg;

    public virtual void StartEffect()
    {
        effect = (GameObject)Instantiate(prefEffect);
        startFlg = true;
    }

    public bool isFinish()
    {
        if (effect)
        {
            return false;
        }

        if (startFlg)
        {
            startFlg = false;
            return true;
        }

        return false;
    }
}
