/*
 * Turns an integer into a row of UISprite objects, one per decimal digit, with each sprite name
 * built from a style code and the digit character. The first two overloads also instantiate a
 * field prefab and return it. The first puts the digits under that field's "Camera/Anchor/Panel"
 * child, while the second puts them under a caller-given parent. The third overload returns the
 * digit objects themselves. In every overload digit i sits at local x of i times size.x plus any
 * offset, so the row grows rightward from its start.
 */
using UnityEngine;

public class CNumberTextureGenerator : MonoBehaviour {

	[SerializeField]GameObject prefNumberField;
	[SerializeField]GameObject prefNumberSprite;

	public GameObject Generate(int number,int type,Vector2 size)
	{
		//オブジェクト作成
		var obj = (GameObject)Object.Instantiate(prefNumberField,new Vector3(0,0,300)-new Vector3(0,0,350),prefNumberField.transform.rotation);

		// The digits come from the decimal string, so 407 gives "4", "0" and "7" and three
		// sprites; a negative value also yields a leading "-" that ends up in a sprite name.
		var tmpNum = number.ToString();
		//数字ごとに画像配置
		for(int i=0;i<tmpNum.Length;i++)
		{
			var tmp = tmpNum.Substring(i,1);
			// Each digit is parented under the field's panel, scaled to size with zero z scale,
			// and placed at x = i*size.x, so with size.x 40 the digits sit at 0, 40 and 80.
			var numSprite = (GameObject)Object.Instantiate(prefNumberSprite);
			// Style 0 gives names like "imgNum_n7", 1 gives "imgNum_p7" and 2 gives "imgNum7"; any
			// other type leaves the prefab's own sprite name.
			switch(type)
			{
			case 0:
				numSprite.GetComponent<UISprite>().spriteName = "imgNum_n"+tmp;
				break;
			case 1:
				numSprite.GetComponent<UISprite>().spriteName = "imgNum_p"+tmp;
				break;
			case 2:
				numSprite.GetComponent<UISprite>().spriteName = "imgNum"+tmp;
				break;
			}
			//--------------------
			//objの親を設定
			numSprite.transform.parent = obj.transform.FindChild("Camera/Anchor/Panel").gameObject.transform;
			//大きさ設定
			numSprite.transform.localScale = new Vector3(size.x,size.y,0);
			//配置
			numSprite.transform.localPosition = new Vector3(i*size.x,0,0);
		}
		return obj;
	}

	/// <summary>
	/// Same digit layout, but the sprites go under the given parent, offset by pos; the field
	/// object is still created at the same place and returned, though no digit is attached to it.
	/// </summary>
	public GameObject Generate(int number,int type,Vector2 size, Transform parent, Vector3 pos)
	{
		//オブジェクト作成
		var obj = (GameObject)Object.Instantiate(prefNumberField,new Vector3(0,0,300)-new Vector3(0,0,350),prefNumberField.transform.rotation);

		var tmpNum = number.ToString();
		//数字ごとに画像配置
		for(int i=0;i<tmpNum.Length;i++)
		{
			var tmp = tmpNum.Substring(i,1);
			var numSprite = (GameObject)Object.Instantiate(prefNumberSprite);
			switch(type)
			{
			case 0:
				numSprite.GetComponent<UISprite>().spriteName = "imgNum_n"+tmp;
				break;
			case 1:
				numSprite.GetComponent<UISprite>().spriteName = "imgNum_p"+tmp;
				break;
			case 2:
				numSprite.GetComponent<UISprite>().spriteName = "imgNum"+tmp;
				break;
			}
			//--------------------
			//objの親を設定
			numSprite.transform.parent = parent;
			//大きさ設定
			numSprite.transform.localScale = new Vector3(size.x,size.y,0);
			//配置
			numSprite.transform.localPosition = new Vector3(pos.x+i*size.x,pos.y,pos.z);
		}
		return obj;
	}

	/// <summary>
	/// Returns one GameObject per digit instead of a container; flg only selects this overload. The
	/// spawn position given to Instantiate is overridden once the sprite is parented and its local
	/// position is set to pos.x + i*size.x.
	/// </summary>
	public GameObject[] Generate(int number,int type,Vector2 size, Transform parent, Vector3 pos,bool flg)
	{
		var tmpNum = number.ToString();
		
		GameObject[] obj = new GameObject[tmpNum.Length];
		
		for(var i = 0; i<tmpNum.Length; i++)
		{
			var tmp = tmpNum.Substring(i,1);
			obj[i] = (GameObject)Object.Instantiate(prefNumberSprite,new Vector3(pos.x+(size.x),pos.y,pos.z),prefNumberSprite.transform.rotation);
			switch(type)
			{
			case 0:
				obj[i].GetComponent<UISprite>().spriteName = "imgNum_n"+tmp;
				break;
			case 1:
				obj[i].GetComponent<UISprite>().spriteName = "imgNum_p"+tmp;
				break;
			case 2:
				obj[i].GetComponent<UISprite>().spriteName = "imgNum"+tmp;
				break;
			}
			//--------------------
			//objの親を設定
			obj[i].transform.parent = parent;
			//大きさ設定
			obj[i].transform.localScale = new Vector3(size.x,size.y,0);
			//配置
			obj[i].transform.localPosition = new Vector3(pos.x+((i)*size.x),pos.y,pos.z);
		}
		return obj;
	}
}
