// Stand-in for NGUI's UILabel: holds the label's text (with its [rrggbb] color codes); nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField]
	private string _text = "";

	public string text { get { return _text; } set { _text = value; } }
}
