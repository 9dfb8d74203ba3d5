using UnityEngine;

public class CRestartButtonGenerator : MonoBehaviour
{
	//リスタートボタンプレハブ
	[SerializeField] private GameObject prefRestartButton;
	
	public GameObject generate()
	{
		GameObject restartButton = ( GameObject )Instantiate( prefRestartButton );
		return restartButton;		
	}
}
