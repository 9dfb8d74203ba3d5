// Stand-in for NGUI's UIWidget: holds the widget's color and alpha; nothing is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[SerializeField]
	private Color _color = new Color(1f, 1f, 1f, 1f);

	public Color color { get { return _color; } set { _color = value; } }

	public float alpha {
		get { return _color.a; }
		set { _color.a = value; }
	}
}
