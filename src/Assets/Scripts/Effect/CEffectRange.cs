/*
 * Plays the serialized effect prefabs one after another. Each prefab is instantiated once the
 * previous instance no longer exists, and after the last one is gone this object destroys itself.
 */
using UnityEngine;

public class CEffectRange : MonoBehaviour {

    [SerializeField]
    GameObject[] prefEffect;

    byte nowIndex;
    GameObject nowEffect;

	// Use this for initialization
	void Start () {
        nowIndex = 0;
        nowEffect = Generate(nowIndex);
	}
	
	// Update is called once per frame
	void Update () {
        //なくなったら
        if (!nowEffect)
        {
            // Unity's overloaded bool check treats a destroyed effect as missing.
            nowIndex++;
            if (nowIndex < prefEffect.Length)
            {
                nowEffect = Generate(nowIndex);
            }
            else
            {
                Destroy(gameObject);
                Destroy(this);
            }
        }
	}

    GameObject Generate(byte index)
    {
        return (GameObject)Instantiate(prefEffect[index]);
    }
}
