/*
 * A collectable coin that counts itself in a static counter, spins about Y each frame if roatFlg
 * is set, and removes itself once CScreen reports it past the bottom edge. Calling Destroy()
 * credits expNum to the fever coin tally while fever mode is on, otherwise to the player's
 * experience, then spawns the effect prefabs. Init is called from Start and adds to the counter;
 * OnDestroy subtracts, so objectCount follows the live coins.
 */
using UnityEngine;

[RequireComponent(typeof(CObliqueProjector))]
public class CCoin : MonoBehaviour {
		private const float groundHeight = -30.0f;
		[SerializeField]
		private bool roatFlg;
		private float rotationSpeed = 5.0f;
		[SerializeField]
		private GameObject[] prefCoinEffect;
		protected int expNum = 1;

	//インスタンスが今いくつあるのか、という情報.
	private static int _objectCount = 0;
	
	// Use this for initialization
	private void Start () {

		Init ();
	}
	
	// Update is called once per frame
	private void Update () {

		if (roatFlg) {
			// Scaled by Time.timeScale, so spinning stops while timeScale is 0; at speed 5 and
			// timeScale 1 the coin turns 5 degrees a frame.
			transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y + rotationSpeed * Time.timeScale, transform.rotation.eulerAngles.z);
		}

		bool[] isOutScreen = CScreen.CheckScreenOut(this.gameObject, true);
		
		// Only the downward flag matters. Removal here skips Destroy(), so no experience or effect
		// is given.
		if(isOutScreen[(int)Direction.down]){ 
			Destroy(this.gameObject);
		}
	}


		#region Private Method

		protected void Init() {
				obliqueProjector.Init(25.0f, 0.5f);
				// Replaces the default of 5 with a random speed between 3 and 8.
				rotationSpeed = Random.Range (3.0f, 8.0f);

		//インスタンスが生成されるごとに1足す.
		incrementObjectCount();
		}

		protected void Destroy() {

				if (feverModeController.feverFlg) {
						feverModeController.getCoinNum += expNum;
				} else {
						player.CalcExp (expNum);
				}
				// Unity finishes the destruction at the end of the frame, so transform is still
				// readable for the effect spawns below.
				Destroy (this.gameObject);
				for(int i=0;i<prefCoinEffect.Length; i++){
						if(prefCoinEffect[i]){
								Instantiate(prefCoinEffect[i],transform.localPosition,prefCoinEffect[i].transform.rotation);
						}
				}
		}


		#endregion





	/// <summary>
	/// Runs on every removal path, balancing the increment made in Init.
	/// </summary>
	private void OnDestroy()
	{
		decrementObjectCount ();
	}


	//objectの数を増やす.
	private static void incrementObjectCount()
	{
		_objectCount++;
	}
	
	//objectの数を減らす.
	private static void decrementObjectCount()
	{
		_objectCount--;
	}

	//今のobjectCount取る.
	public static int objectCount
	{
		get{ return _objectCount; }
	}


	#region Propeties

	private CObliqueProjector obliqueProjector {
		get {
			return _obliqueProjector ?? (_obliqueProjector = GetComponent<CObliqueProjector> ());
		}
	}

	private CPlayer player {
		get {
			// Found by name on first use and cached, so an object named "player" must exist by
			// then.
			return _player ?? (_player = GameObject.Find("player").GetComponent<CPlayer> ());
		}
	}
	
	private CNumberTextureGenerator numberTextureGenerator
	{
		get { return _numberTextureGenerator ?? (_numberTextureGenerator = GameObject.Find ("GameController").GetComponent<CNumberTextureGenerator> ()); }
	}
	
	private CCrossGenerator crossGenerator{
		get{ return _crossGenerator ?? (_crossGenerator = GameObject.Find ("GameController").GetComponent<CCrossGenerator> ()); }
	}
	private CFeverModeController feverModeController{
		get { return _feverModeController ?? (_feverModeController = GameObject.Find ("GameController").GetComponent<CFeverModeController> ()); }
	}

	#endregion
	
	#region Private Fields

	private CPlayer _player;
	private CObliqueProjector _obliqueProjector;
	private CNumberTextureGenerator _numberTextureGenerator;
	private CCrossGenerator _crossGenerator;
	private CFeverModeController _feverModeController;
	
	#endregion

}
