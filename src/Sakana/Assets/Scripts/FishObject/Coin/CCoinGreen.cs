using UnityEngine;

public class CCoinGreen : CCoin {

	// Use this for initialization
	void Start () {
        Init();
        // expNum is assigned after Init; 10 here, double CCoinRed's 5.
        expNum = 10;
	}
	
}
