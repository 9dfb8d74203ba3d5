using UnityEngine;

//CMessageGeneratorで生成
public class CMessageBoard : MonoBehaviour {
	private Method _deletedMethod;//ラベルが消えるときに使えるメソッド
	public delegate void Method();
	
	//画面のどこかを1回タッチすると消える
	void Update () {
		// On the first touch the callback, if set, runs before the object destroys itself.
		if(CTouch.checkTouch()){
			if(_deletedMethod != null){
				_deletedMethod();
			}
			Destroy(gameObject);
			Destroy(this);
		}
	}

	//メソッド作成
	public Method deletedMethod{
		set{
			_deletedMethod = new Method (value);
		}
	}

}
