using UnityEngine;

//数学の便利メソッドクラス
public class CMath : MonoBehaviour {

	//引数の桁数
	public static int ReturnDigit(int number){
		// Counts divisions by 10 while the value stays at least 1, e.g. 345 gives 3; 0 and every
		// negative value give 1.
		int digit = 1;

		while (true) {
			number /= 10;
			if(number >= 1){
				digit++;
			}else{
				return digit;
			}
		}

	}
}
