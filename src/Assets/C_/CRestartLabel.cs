using UnityEngine;

public class CRestartLabel : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// [000000] is NGUI colour markup that makes the text black.
		transform.GetComponent<UILabel>().text = "[000000]さいしょからやりなおしますか？\n「ずかん」は引きつがれます。";
	}
}
