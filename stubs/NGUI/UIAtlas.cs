// Stand-in for NGUI's UIAtlas: the component on an atlas prefab that sprites point at; there is no texture.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
