/*
 * Spawns hit-effect prefabs from the inspector-filled prefHitEffect array at a given x/y while
 * keeping each prefab's own z; each method uses a fixed slot, so the array needs at least four
 * entries.
 */
using UnityEngine;

public class CHitEffectGenerator : MonoBehaviour {
    [SerializeField]
    private GameObject[] prefHitEffect;

    public void GenerateHitEffect(Vector3 pos)
    {
        // Slot 3 is spawned with zero rotation rather than the prefab's own, then sound effect 8
        // is played through the shared SoundManager.
        Instantiate(prefHitEffect[3], new Vector3(pos.x, pos.y, prefHitEffect[3].transform.position.z), Quaternion.Euler(0, 0, 0));
        SoundManager.Instance.PlaySE(8);
    }

    public void GenerateBoneEffect(Vector3 pos)
    {
        // Five copies of slot 1 are spawned at the same point, each with the prefab's rotation.
        Instantiate(prefHitEffect[1], new Vector3(pos.x, pos.y, prefHitEffect[1].transform.position.z), prefHitEffect[1].transform.rotation);
        Instantiate(prefHitEffect[1], new Vector3(pos.x, pos.y, prefHitEffect[1].transform.position.z), prefHitEffect[1].transform.rotation);
        Instantiate(prefHitEffect[1], new Vector3(pos.x, pos.y, prefHitEffect[1].transform.position.z), prefHitEffect[1].transform.rotation);
        Instantiate(prefHitEffect[1], new Vector3(pos.x, pos.y, prefHitEffect[1].transform.position.z), prefHitEffect[1].transform.rotation);
        Instantiate(prefHitEffect[1], new Vector3(pos.x, pos.y, prefHitEffect[1].transform.position.z), prefHitEffect[1].transform.rotation);
    }

    public void GenerateFishBoneEffect(Vector3 pos)
    {
        Instantiate(prefHitEffect[2], new Vector3(pos.x, pos.y, prefHitEffect[2].transform.position.z), prefHitEffect[2].transform.rotation);
    }
}
