// Stand-in for NGUI's UIImageButton: a component the game switches on and off; nothing is drawn.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
}
