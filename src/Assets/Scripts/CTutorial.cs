/*
 * Runs a step-by-step tutorial as a small state machine keyed on CProgressController.nowState.
 * Start fills three delegate tables (enter, per-frame, exit), indexed by the state's integer
 * value, with slots 1, 2, 3, 5 and 6, and then enters the current state. Each Update runs the
 * current state's per-frame delegate. Those delegates set a progress flag and call
 * CheckNowProgress when their goal is met; when Update then sees a new state, it runs the old
 * state's exit and the new state's enter. The steps spawn targets with aim markers, wait for a
 * drag, for kills and for evolution, show a closing message, and finally restore the buttons and
 * destroy the tutorial object.
 */
using UnityEngine;

public class CTutorial : MonoBehaviour {

    [SerializeField]
    private GameObject prefPull;
    [SerializeField]
    private GameObject prefAim;
    [SerializeField]
    private GameObject prefArrow;
    /// <summary>
    /// Runtime objects spawned by the steps. The Run methods poll fish1, fish2 and ufo with Unity's
    /// == null, which turns true once those objects are destroyed.
    /// </summary>
    private GameObject pull;
    private GameObject aim;
    private GameObject[] aim2;
    private GameObject fish1;
    private GameObject[] fish2;
    private GameObject ufo;
    private GameObject label;
    private GameObject shop;
    private bool shopButtonFlg = false;
    private bool shopButtonFlg2 = false;
    public bool shopButtonFlgButton1Flg = false;
    private bool shopButtonFlg3 = false;
    public bool shopButtonFlg4 = false;
    private bool statusFlg = false;
    private bool statusFlg2 = false;
    private bool statusFlg3 = false;
    private bool statusFlg4=false;
	private bool Flg = false;

	/// <summary>
	/// Length of the three delegate tables, so it must exceed every integer value nowState takes
	/// while the tutorial runs.
	/// </summary>
	private byte tutorialStepNum;

	public GameObject arrow{get;set;}

	/// <summary>
	/// Each accessor finds GameController on first use and caches the component. The ?? tests the
	/// plain C# reference, so later calls reuse the cached component without another Find.
	/// </summary>
	private CProgressController _progressController;
	private CProgressController progressController {
		get{return _progressController??(_progressController = GameObject.Find("GameController").GetComponent<CProgressController>());}
	}
	private CFishGenerator _fishGenerator;
	private CFishGenerator fishGenerator {
		get{return _fishGenerator??(_fishGenerator = GameObject.Find("GameController").GetComponent<CFishGenerator>());}
	}
	private CButtonController _buttonController;
	private CButtonController buttonController{
		get{return _buttonController??(_buttonController = GameObject.Find("GameController").GetComponent<CButtonController>());}
	}
	private CFeverModeController _feverModeController;
	private CFeverModeController feverModeController{
		get{return _feverModeController??(_feverModeController = GameObject.Find("GameController").GetComponent<CFeverModeController>());}
	}
	private CWindowBoardGenerator _windowBoardGenerator;
	private CWindowBoardGenerator windowBoardGenerator{
		get{return _windowBoardGenerator??(_windowBoardGenerator = GameObject.Find("GameController").GetComponent<CWindowBoardGenerator>());}
	}
	private CWindowBoardController _windowBoardController;
	private CWindowBoardController windowBoardController{
		get{return  _windowBoardController??(_windowBoardController = GameObject.Find("GameController").GetComponent<CWindowBoardController>());}
	}
	private CLabelGenerator _labelGenerator;
	private CLabelGenerator labelGenerator{
		get{return _labelGenerator??(_labelGenerator = GameObject.Find("GameController").GetComponent<CLabelGenerator>());}
	}
	private CShopGenerator _shopGenerator;
	private CShopGenerator shopGenerator{
		get{return _shopGenerator??(_shopGenerator = GameObject.Find("GameController").GetComponent<CShopGenerator>());}
	}
	private CItemEffect _itemEffect;
	private CItemEffect itemEffect{
		get{return _itemEffect??(_itemEffect = GameObject.Find("GameController").GetComponent<CItemEffect>());}
	}
	private GameObject _player;
	private GameObject player {
		get {
			// Unity's == null also treats a destroyed object as null, so a replaced player object
			// is looked up again.
			if (_player == null) {
				_player = GameObject.Find ("player");
			}
			return _player;
		}
	}
	private CPlayer _cPlayer;
	private CPlayer cPlayer{
		get{return _cPlayer??(_cPlayer = GameObject.Find("player").GetComponent<CPlayer>());}
	}
	private DragScript _dragScript;
	private DragScript dragScript{
		get{return _dragScript??(_dragScript = player.GetComponent<DragScript>());}
	}
	private CEvolution _evolutionEffect;
	private CEvolution evolutionEffect{
		get{return _evolutionEffect??(_evolutionEffect = GameObject.Find("player").GetComponent<CEvolution>());}
    }
    private CStatusBoardGenerator _statusBoardGenerator;
    private CStatusBoardGenerator statusBoardGenerator{
        get{return _statusBoardGenerator??(_statusBoardGenerator = GameObject.Find("GameController").GetComponent<CStatusBoardGenerator>());}
    }
    private CStatusBoardController _statusBoardController;
    private CStatusBoardController statusBoardController{
        get{return _statusBoardController??(_statusBoardController = GameObject.Find("GameController").GetComponent<CStatusBoardController>());}
    }
    private CShopButton _shopButton;
    private CShopButton shopButton{
        get{return _shopButton??(_shopButton = GameObject.Find("GameController").GetComponent<CShopButton>());}
    }
    /// <summary>
    /// State seen on the previous Update. When it differs from nowState, Update runs the exit of
    /// the old step and the enter of the new one.
    /// </summary>
    private progress oldProgress;

    /// <summary>
    /// Delay accumulator used by Run2 and Run3 after their goal is met. Init2 and Finish2 zero it,
    /// so step 3 counts from zero.
    /// </summary>
    private float frame = 0;

	/// <summary>
	/// Delegate tables indexed by (int)nowState, holding the enter, per-frame and exit action of
	/// each step.
	/// </summary>
	private NoParamMethod[] startTutorial; 
	private NoParamMethod[] runTutorial; 
	private NoParamMethod[] finishTutorial; 

	// Use this for initialization
	void Start () {
		tutorialStepNum = 8;

		startTutorial = new NoParamMethod[tutorialStepNum];
		startTutorial [1] = this.Init1;
		startTutorial [2] = this.Init2;
		startTutorial [3] = this.Init3;
		startTutorial [5] = this.InitLast;
		startTutorial [6] = this.InitFinish;

		runTutorial = new NoParamMethod[tutorialStepNum];
		runTutorial [1] = this.Run1;
		runTutorial [2] = this.Run2;
		runTutorial [3] = this.Run3;
		runTutorial [5] = this.RunLast;
		runTutorial [6] = this.RunFinish;

		finishTutorial = new NoParamMethod[tutorialStepNum];
		finishTutorial [1] = this.Finish1;
		finishTutorial [2] = this.Finish2;
		finishTutorial [3] = this.Finish3;
		finishTutorial [5] = this.FinishLast;
		finishTutorial [6] = this.FinishFinish;

        // progress.progressNum is treated as the end value; when nowState equals it, no enter
        // action runs.
        if (progressController.nowState != progress.progressNum) {
            startTutorial [(int)progressController.nowState].Invoke ();
            oldProgress = progressController.nowState;
        }
    }
	

	// Update is called once per frame
	void Update () {
        // The per-frame action runs before the change check. If its CheckNowProgress call moves
        // nowState, the check below handles the change in this same Update.
        if (progressController.nowState != progress.progressNum) {
            runTutorial [(int)progressController.nowState].Invoke ();
        }

        // The old step's exit runs before the new step's enter. For example, Finish1 removes the
        // pull prompt before Init2 creates the aim marker.
        if (oldProgress != progressController.nowState) {
			finishTutorial [(int)oldProgress].Invoke ();
			startTutorial [(int)progressController.nowState].Invoke ();
			oldProgress = progressController.nowState;
		}
	}
    /// <summary>
    /// Latched true once fever mode is seen during the ufo step, so Run4 can tell a fever that has
    /// finished from one that never started. Finish3 clears it.
    /// </summary>
    private bool startFeverFlg;
	private void Init1(){
		// First target is kind 0 at x 0, y 30 on the player's z plane, given the matEnemy material
		// loaded from Resources.
		fish1 = fishGenerator.GenerateFishAppointDetail (0, new Vector3 (0, 30, player.transform.position.z));
        fish1.GetComponent<Renderer>().material = (Material)Resources.Load("matEnemy");
		// Disables all buttons and hides buttons 0 and 1, so the drag this step waits for is the
		// only input left.
		buttonController.SetAllButtonAbleFlg (false);
		buttonController.ChangeButtonIndicate (1, false);
		buttonController.ChangeButtonIndicate (0, false);

		// The pull prompt is placed 3 units above the player.
		Vector3 v3GeneratePos = new Vector3 (player.transform.position.x, player.transform.position.y + 3, player.transform.position.z);
		pull = (GameObject)Instantiate (prefPull, v3GeneratePos, prefPull.transform.rotation);
	}
	private void Run1(){
		// Advances as soon as DragScript reports a drag. SetProgressFlg(1) records step 1 as done,
		// and CheckNowProgress lets the controller move nowState on.
		if(dragScript.IsDrag){
			progressController.SetProgressFlg (1);
			progressController.CheckNowProgress ();
		}
	}
	private void Finish1(){
		pull.GetComponent<CPull> ().Destroy ();
	}

	private void Init2(){
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ButtonPressAbleFlg [i] = false;
		}
		// fish1 is null here if it was destroyed during step 1. A fresh target with the
		// matStayFish material is spawned so the aim marker has something to follow.
		if (fish1 == null) {
			fish1 = fishGenerator.GenerateFishAppointDetail (0, new Vector3 (0, 30, player.transform.position.z));
            fish1.GetComponent<Renderer>().material = (Material)Resources.Load("matStayFish");
		}
		// The aim marker follows fish1 through CAim.target.
		aim = (GameObject)Instantiate (prefAim);
		aim.GetComponent<CAim> ().target = fish1;
		frame = 0;
		buttonController.ChangeButtonIndicate (1, false);
		buttonController.ChangeButtonIndicate (0, false);
	}
	private void Run2(){
		// Waits for fish1 to be destroyed, removes the aim marker, and then lets frame grow to 120
		// before marking step 2 done.
		if (fish1 == null) {
			if (aim != null) {
				Destroy (aim);
			}
			frame += 1 / _FPS.frameRate;
			if (frame >= 120) {
				progressController.SetProgressFlg (2);
				progressController.CheckNowProgress ();
			}
		}
	}
	private void Finish2(){
		frame = 0;
	}

	private void Init3(){
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ButtonPressAbleFlg [i] = false;
		}
		// Spawns three targets of kinds 1, 0 and 2 at x -20, 0 and 20, with the middle one 10
		// units higher, and gives each its own aim marker.
		fish2 = new GameObject[3];
		fish2[0] = fishGenerator.GenerateFishAppointDetail (1, new Vector3 (-20, 30, player.transform.position.z));
		fish2[1] = fishGenerator.GenerateFishAppointDetail (0, new Vector3 (0, 40, player.transform.position.z));
		fish2[2] = fishGenerator.GenerateFishAppointDetail (2, new Vector3 (20, 30, player.transform.position.z));
		aim2 = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			aim2 [i] = (GameObject)Instantiate (prefAim);
			aim2 [i].GetComponent<CAim> ().target = fish2 [i];
		}
		buttonController.ChangeButtonIndicate (1, false);
		buttonController.ChangeButtonIndicate (0, false);
	}
	private void Run3(){
		// The loop breaks at the first target still alive, so the i == 2 branch is reached only
		// when all three are destroyed.
		for (int i = 0; i < 3; i++) {
			if (fish2 [i] != null) {
				break;
			} else {
				if (i == 2) {
					// After the wave, an evolution must be running or already stored in CSaveData.
					// Otherwise Init3 spawns a new wave of three targets and aims, so the wave
					// repeats until that condition holds.
					if (evolutionEffect.evolutionFlg||CSaveData.data.evolutionState!=0) {
						frame += 1 / _FPS.frameRate;
						if (frame >= 120) {
							progressController.SetProgressFlg (3);
							progressController.CheckNowProgress ();
						}
					} else {
						Init3 ();
					}
				}
			}
		}
	}
	private void Finish3(){
        startFeverFlg = false;
	}
    /// <summary>
    /// Spawns a single kind-3 target with an aim marker and zeroes frame so the respawn delay in
    /// Run4 starts over.
    /// </summary>
    private void Init4(){
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ButtonPressAbleFlg [i] = false;
		}
		frame = 0;
		ufo = fishGenerator.GenerateFishAppointDetail (3, new Vector3 (0, 30, player.transform.position.z));
		aim = (GameObject)Instantiate (prefAim);
		aim.GetComponent<CAim> ().target = ufo;
		buttonController.ChangeButtonIndicate (1, false);
		buttonController.ChangeButtonIndicate (0, false);
	}
	private void Run4(){
		// Before fever mode is seen, a destroyed ufo is replaced through Init4 once frame reaches
		// 120. Init4 zeroes frame again.
		if(!feverModeController.feverFlg&&!startFeverFlg){
			if (ufo == null) {
				frame += 1 / _FPS.frameRate;
				if (frame >= 120) {
					Init4 ();
				}
			}
		}else{
            startFeverFlg = true;
		}
        // Asks for a progress check only after fever has started and ended and no object tagged
        // coin remains.
        if (startFeverFlg && !feverModeController.feverFlg && null == GameObject.FindWithTag("coin")) {
            progressController.CheckNowProgress ();
        }
	}
    private void Finish4(){
		frame = 0;
	}
	/// <summary>
	/// Closing step: keeps the button slots disabled, opens a window board with a label at the
	/// origin, and shows buttons 0 and 1 again.
	/// </summary>
	private void InitLast(){
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ButtonPressAbleFlg [i] = false;
		}
		windowBoardGenerator.Generate ();
		label = labelGenerator.Generate();
		CLabel c_label = label.GetComponent<CLabel> ();
		c_label.SetText ("[000000]かわいがってあげてね");
		c_label.position = new Vector3 (0, 0, 0);
		buttonController.ChangeButtonIndicate (1, true);
		buttonController.ChangeButtonIndicate (0, true);
	}
	private void RunLast(){
		// Any touch closes the board and the label and marks step 5 done.
		if (CTouch.checkTouch()) {
			windowBoardController.Destroy ();
			Destroy (label);
			progressController.SetProgressFlg (5);
			progressController.CheckNowProgress ();
		}
	}
	/// <summary>
	/// Leaving the closing step enables every normal and item button slot and puts the buttons back
	/// into their normal state.
	/// </summary>
	private void FinishLast(){
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ButtonPressAbleFlg [i] = true;
		}
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ItemButtonPressAbleFlg [i] = true;
		}
		buttonController.SetNormalButton ();
	}
	private void InitFinish(){
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ButtonPressAbleFlg [i] = true;
		}
		for (int i = 0; i < CButtonController.itemButtonNum; i++) {
			buttonController.ItemButtonPressAbleFlg [i] = true;
		}
		buttonController.SetNormalButton ();
		// Time.timeScale is set back to 1 before the tutorial object goes away.
		Time.timeScale = 1;
		// Unity defers Destroy to the end of the frame, so the button calls below still run.
		Destroy (this.gameObject);
		Destroy (this);
		buttonController.ChangeButtonIndicate (1, true);
		buttonController.ChangeButtonIndicate (0, true);
	}
	/// <summary>
	/// Step 6 has no per-frame or exit work, so these entries have empty bodies.
	/// </summary>
	private void RunFinish(){

	}
	private void FinishFinish(){
		
	}
}
