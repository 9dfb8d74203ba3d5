// Stand-in for NGUI's UIAnchor: holds the screen side its children are placed against.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side { Bottom, Center }

	public Side side = Side.Center;
}
