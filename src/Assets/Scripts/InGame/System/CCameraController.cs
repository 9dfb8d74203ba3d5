/*
 * A per-frame state machine for the main camera: RunState applies the current state's motion, then
 * CheckState picks the next state. The opening waits for the title, pans slowly right to 80 units
 * past the default x, pans faster back left, and then reports the opening finished to
 * CProgressController. The evolution states move the camera toward the player renderer and back.
 * Setting State clears the per-run flags and the title timer, so each state starts fresh.
 */
using UnityEngine;

public class CCameraController : MonoBehaviour {

		/// <summary>
		/// The per-frame pan step is the constant divided by _FPS.frameRate; at 60 that is about
		/// 0.0117 units right and 0.042 units left.
		/// </summary>
		private const float MoveRightX = 0.7f;
		private const float MoveLeftX = 2.5f;
		/// <summary>
		/// Evolution moves split the whole offset into MoveTime × frameRate equal steps; at a frame
		/// rate of 60 that is 5400 frames.
		/// </summary>
		private const float MoveTime = 90.0f;
		private const float ApproachZDistance = 50.0f;
		public static Vector3  DefaultCameraPos;

		[SerializeField]
		private GameObject prefTitle;

		private CameraState state;

		private CProgressController _progressController;
		private GameObject _player;

		private GameObject title;

		private bool initFlg;
		private bool finishFlg;
		private Vector3 vec3UnitApproach;


		private float titleWaitFrame;

		public static bool titleScaleUpFlg;
	
		// Use this for initialization
		void Start () {

				state = CameraState.openingDefaultPos;
				// Captured once at start and static; every later move is measured from this
				// position.
				DefaultCameraPos = Camera.main.transform.localPosition;
				initFlg = false;
				finishFlg = false;
				titleWaitFrame = 0.0f;
				titleScaleUpFlg = false;

		}

		#region Private property
		private CProgressController progressController {
				get {
						return _progressController ?? (_progressController = GameObject.Find ("GameController").GetComponent<CProgressController> ());
				}
		}
		
		private GameObject player {
				get { 
						if (!_player) {
								_player = GameObject.Find ("playerRenderer");
						}
						return _player; 
				}
		}

		#endregion


		// Update is called once per frame
		void Update () {
				RunState ();
				CheckState ();
		}

		public void InitOpening(){
				
				state = CameraState.openingWaitTitle;
				// The opening starts 120 units left of the default x.
				Camera.main.transform.localPosition = new Vector3 (DefaultCameraPos.x-120.0f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
		}

		private void CheckState(){

				switch(state){
				case CameraState.openingDefaultPos:
						break;
				case CameraState.openingCommic:
						break;
				case CameraState.openingWaitTitle:
						float diffTime = Time.realtimeSinceStartup - titleWaitFrame;
						// The 4-second count starts only after Wait stamps titleWaitFrame, which
						// happens once titleScaleUpFlg is true; 0 means not stamped yet. Real time
						// is used, so the count runs whatever Time.timeScale is.
						if(titleWaitFrame!=0.0f && diffTime >= 4.0f){
								state = CameraState.openingMoveRight;
						}
						break;
				case CameraState.openingMoveRight:
					if(Camera.main.transform.localPosition.x >= DefaultCameraPos.x + 80.0f){
						state = CameraState.oprningMoveLeft;
					}
						break;
				case CameraState.oprningMoveLeft:
						if(Camera.main.transform.localPosition.x <= DefaultCameraPos.x ){
								state = CameraState.openingDefaultPos;
								// Reaching the default x ends the opening: the angie progress flag
								// is set, progress is checked again and the opening is marked
								// finished.
								progressController.SetProgressFlg((int)progress.angie);
								progressController.CheckNowProgress();
								progressController.FinishOpening();
						}
						break;
				case CameraState.evolutionApproach:
						// finishFlg comes from the move run by RunState in the same frame, so the
						// switch to stay happens on the frame the target is reached.
						if(finishFlg){
								state =CameraState.stay;
						}
						break;
				case CameraState.evolutionSeparate:
						if(finishFlg){
								state =CameraState.stay;
								
						}
						break;
				default:
						break;
				}
		}

		private void RunState(){
				switch(state){
				case CameraState.openingDefaultPos:
						Camera.main.transform.localPosition = DefaultCameraPos;
						break;
				case CameraState.openingCommic:
						Camera.main.transform.localPosition = new Vector3 (DefaultCameraPos.x-120.0f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
						break;
				case CameraState.openingWaitTitle:
						Wait ();
						break;
				case CameraState.openingMoveRight:
						MoveRight ();
						break;
				case CameraState.oprningMoveLeft:
						MoveLeft ();
						break;
				case CameraState.evolutionApproach:
						finishFlg = EvolutionApproach ();
						break;
				case CameraState.evolutionSeparate:
						finishFlg = EvolutionSeparate ();
						break;
				case CameraState.stay:
						break;
				default:
						break;
				}
		}

		private void Wait(){
				if (!title) {
						// Creates the title once, at screen centre and at the prefab's z depth
						// relative to the camera.
						Vector3 pos = Camera.mainCamera.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height / 2, prefTitle.transform.localPosition.z - Camera.mainCamera.transform.localPosition.z));
						title = (GameObject)Instantiate (prefTitle, pos, prefTitle.transform.rotation);
				} else {
						if (titleScaleUpFlg && titleWaitFrame == 0.0f) {
								titleWaitFrame = Time.realtimeSinceStartup;
						}
				}
		}


		private void MoveRight(){
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x+MoveRightX/_FPS.frameRate,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
		}
		
		private void MoveLeft(){
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x-MoveLeftX/_FPS.frameRate,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
		}

		private bool EvolutionApproach(){
				if(!initFlg){
						// Worked out on the move's first frame: the offset from DefaultCameraPos
						// to 50 units below the player's z, divided into equal per-frame steps.
						vec3UnitApproach = player.transform.localPosition - DefaultCameraPos;
						vec3UnitApproach.z -= ApproachZDistance;
						vec3UnitApproach /= MoveTime*_FPS.frameRate;
						initFlg = true;
				}

				bool flg = false;
				Vector3 targetvec = Camera.main.transform.localPosition + vec3UnitApproach;
				// The move ends when z reaches its target. The camera then snaps exactly onto it,
				// and initFlg is cleared so the next run computes a new step.
				if(targetvec.z >= player.transform.localPosition.z - ApproachZDistance){
						targetvec = player.transform.localPosition;
						targetvec.z -= ApproachZDistance;
						Camera.main.transform.localPosition = targetvec;
						flg = true;
						initFlg=false;
				}else{
						Camera.main.transform.localPosition = targetvec;
				}
				return flg;
		}

		private bool EvolutionSeparate(){
				if(!initFlg){
						vec3UnitApproach = DefaultCameraPos - player.transform.localPosition;
						vec3UnitApproach.z += ApproachZDistance;
						vec3UnitApproach /= MoveTime*_FPS.frameRate;
						initFlg = true;
						finishFlg = false;
				}
				
				bool flg = false;
				Vector3 targetvec = Camera.main.transform.localPosition + vec3UnitApproach;
				// The return trip ends once z drops to the default z, and the camera snaps back to
				// DefaultCameraPos.
				if(targetvec.z <= DefaultCameraPos.z){
						Camera.main.transform.localPosition = DefaultCameraPos;
						flg = true;
						initFlg=false;
				}else{
						Camera.main.transform.localPosition = targetvec;
				}
				return flg;
		}
		
		#region Public Method
		
		public CameraState State {
				// Any state change clears initFlg, finishFlg, the title timer and titleScaleUpFlg,
				// so an evolution move recomputes its step and the opening wait starts over.
				set { 
						state = value; 
						initFlg = false;
						finishFlg = false;
						titleWaitFrame = 0.0f;
						titleScaleUpFlg = false;
				}
				
		}
		
		#endregion
}
