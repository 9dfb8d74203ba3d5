/*
 * Exposes a level prefab, set in the inspector, through a read-only property.
 */
using UnityEngine;

/* 最初の一体だけシーン上に配置し、他のPrefabがそのソースを共有できるようにする	*/
public class CPrefabManager : MonoBehaviour
{
	[SerializeField] private GameObject prefLevel;
	public GameObject PrefLevel{ get{ return prefLevel; } }
}
