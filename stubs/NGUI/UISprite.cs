// Stand-in for NGUI's UISprite: holds the atlas and sprite name; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField]
	private UIAtlas _atlas;
	[SerializeField]
	private string _spriteName;

	/// <summary>
	/// This is write-only in this stub, while NGUI's UISprite.atlas can also be read.
	/// </summary>
	public UIAtlas atlas { set { _atlas = value; } }
	public string spriteName { get { return _spriteName; } set { _spriteName = value; } }
}
