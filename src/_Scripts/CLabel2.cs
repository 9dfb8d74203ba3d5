/*
 * Same interface as CLabel for a label prefab whose UILabel sits on this object itself, so
 * position and font size act on this object's own transform.
 */
using UnityEngine;

//CLabelGenerator(CLabelGenerator.Method())で生成
public class CLabel2 : MonoBehaviour {
	private GameObject label;
	private UILabel uiLabel;
	//位置変更,
	UILabel GetUILabel(){
		if(uiLabel == null){
			// Cached on first call; later calls reuse it.
			uiLabel = GetComponent<UILabel>();
		}
		return uiLabel;
	}
	
	GameObject GetLabel(){
		return gameObject;
	}

	public void SetText(string text){
		GetUILabel().text = text;
	}

	public Vector3 position{
		get{
			return GetUILabel().transform.localPosition;
		}
		set{
			GetUILabel().transform.localPosition = value;
		}
	}
	//注意：小さい値にすると行が増えて UIPanelに収まらなくなる
	public void SetFontSize(float fontsize){
		GetLabel().transform.localScale = new Vector3 (fontsize,fontsize,1);
	}
}
