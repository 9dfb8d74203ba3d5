using UnityEngine;

public class CCoinRed : CCoin {

	// Use this for initialization
	void Start () {
        Init();
        // expNum is assigned after Init; 5 here, half of CCoinGreen's 10.
        expNum = 5;
	}
	
}
