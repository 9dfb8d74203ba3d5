using UnityEngine;

public class CLevelDisplay : MonoBehaviour {
	private int level;
	// Use this for initialization
	void Start () {
		Reload();
	}
	
	// Update is called once per frame
	void Update () {
		// level holds the saved level plus one. For example, saved 0 shows "Lv1".
		if(level - 1 != CSaveData.data.level){
			Reload();
		}
	}

	public void Reload(){
		level = CSaveData.data.level + 1;
		GetComponent<UISprite>().spriteName = "Lv" + level;
	}
}
